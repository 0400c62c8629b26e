/*
 * Unlocks stage tiles on the first stage select page when the scene starts. Start first sends the
 * ChartboostView message to the object named "commons". It then reads the saved "Stages" count
 * from PlayerPrefs. For each of tiles 02 to 20, it makes the SSImg image opaque white and enables
 * the SSbtn button when the count is high enough. Tile 01 is left in the state set in the scene.
 */
using UnityEngine;
public class StageSelect01 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no active object has this name, and the call then
		// throws, so none of the unlocking below would run.
		GameObject.Find("commons").SendMessage("ChartboostView");
		// GetInt returns 0 when the key has never been saved, so a fresh install unlocks nothing
		// here.
		int pp = PlayerPrefs.GetInt("Stages");
		// Tile k unlocks when pp > k - 1, that is pp >= k. The checks are separate ifs, not
		// else-ifs, so pp = 5 unlocks tiles 02 to 05 in one pass. Color(1,1,1,1) is opaque white,
		// which shows the image without tint.
		if (pp>1){GameObject.Find("SSImg02").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			// Only the Button component is enabled; the GameObject's active state is not touched.
			GameObject.Find("SSbtn02").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>2){GameObject.Find("SSImg03").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn03").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>3){GameObject.Find("SSImg04").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn04").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>4){GameObject.Find("SSImg05").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn05").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>5){GameObject.Find("SSImg06").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn06").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>6){GameObject.Find("SSImg07").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn07").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>7){GameObject.Find("SSImg08").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn08").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>8){GameObject.Find("SSImg09").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn09").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>9){GameObject.Find("SSImg10").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn10").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>10){GameObject.Find("SSImg11").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn11").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>11){GameObject.Find("SSImg12").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn12").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>12){GameObject.Find("SSImg13").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn13").GetComponent<UnityEngine.UI.Button>().enabled=true;}
		if (pp>13){GameObject.Find("SSImg14").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn14").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>14){GameObject.Find("SSImg15").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn15").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>15){GameObject.Find("SSImg16").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn16").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>16){GameObject.Find("SSImg17").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn17").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>17){GameObject.Find("SSImg18").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn18").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>18){GameObject.Find("SSImg19").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn19").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			// Tile 20 is the last one on this page, so any count above 20 unlocks nothing more
			// here.
			if (pp>19){GameObject.Find("SSImg20").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn20").GetComponent<UnityEngine.UI.Button>().enabled=true;}
	}
}
