/*
 * Unlocks stage tiles on the second stage select page when the scene starts. It uses the same
 * saved "Stages" count as the first page, offset by 20. Tile k, for k from 01 to 20, gets an
 * opaque white image and an enabled button when the count is at least 20 + k. Unlike the first
 * page, tile 01 is handled here and no ChartboostView message is sent.
 */
using UnityEngine;
public class StageSelect02 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, and any count of 20 or less leaves every tile in the state set
		// in the scene.
		int pp = PlayerPrefs.GetInt("Stages");
			// pp > 20 means pp >= 21, so a count of 23 unlocks tiles 01, 02 and 03. Each
			// GameObject.Find needs an active object with that exact name, or it returns null and
			// the chained call throws, stopping the remaining unlocks.
			if (pp>20){GameObject.Find("SSImg01").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				// Only the Button component is enabled; the GameObject itself is not activated.
				GameObject.Find("SSbtn01").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>21){GameObject.Find("SSImg02").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn02").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>22){GameObject.Find("SSImg03").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn03").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>23){GameObject.Find("SSImg04").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn04").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>24){GameObject.Find("SSImg05").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn05").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>25){GameObject.Find("SSImg06").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn06").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>26){GameObject.Find("SSImg07").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn07").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>27){GameObject.Find("SSImg08").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn08").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>28){GameObject.Find("SSImg09").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn09").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			// Tile 10 on this page needs a count of 30 or more, and the same pattern holds through
			// tile 20.
			if (pp>29){GameObject.Find("SSImg10").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn10").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>30){GameObject.Find("SSImg11").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn11").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>31){GameObject.Find("SSImg12").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn12").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>32){GameObject.Find("SSImg13").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn13").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>33){GameObject.Find("SSImg14").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				GameObject.Find("SSbtn14").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>34){GameObject.Find("SSImg15").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn15").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>35){GameObject.Find("SSImg16").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn16").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>36){GameObject.Find("SSImg17").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn17").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>37){GameObject.Find("SSImg18").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn18").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			if (pp>38){GameObject.Find("SSImg19").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn19").GetComponent<UnityEngine.UI.Button>().enabled=true;}
			// Tile 20 needs a count of 40 or more, the highest threshold on either page.
			if (pp>39){GameObject.Find("SSImg20").GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			GameObject.Find("SSbtn20").GetComponent<UnityEngine.UI.Button>().enabled=true;}
	}
}
