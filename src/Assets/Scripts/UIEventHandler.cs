/*
 * Handles button presses and scene changes for the UI, hiding each change behind a fade. Start
 * fades canvasGroup to transparent over 0.5 seconds, turns off the "CanvasFade" canvas once that
 * fade is done, and hides "CanvasYajirishi". Each ButtonPush handler calls Commonloading, which
 * turns the fade canvas back on, fades to opaque over 1 second and plays a sound. The handler then
 * schedules a private Load method by name 1 second later, so the scene switches when the screen is
 * covered. StageClear follows the same pattern with a 1.8 second fade and a caller-chosen method
 * name.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UIEventHandler : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector; its alpha is the one tweened by every fade in this class.
	/// </summary>
	public CanvasGroup canvasGroup;
	
	// Use this for initialization
	void Start () {
		// The tween starts from whatever alpha the group has when the scene opens.
		canvasGroup.DOFade( 0f, 0.5f );
		// The 0.5 second delay matches the tween above, so the canvas turns off only once it is
		// fully transparent. Invoke looks the method up by its string name, so renaming
		// CanvasAlpha01 breaks this call without a compile error.
		Invoke ("CanvasAlpha01", 0.5f);
		GameObject eyeCanvas = GameObject.Find("CanvasYajirishi");
		// Find returns null if the canvas is inactive or missing, and this line then throws.
		eyeCanvas.GetComponent<Canvas>().enabled = false;
	}

	/// <summary>
	/// Shows the canvas that Start hid; CameraBackes hides it again.
	/// </summary>
	public void YajiActive(){
		GameObject eyeCanvas = GameObject.Find("CanvasYajirishi");
		eyeCanvas.GetComponent<Canvas>().enabled = true;
	}

	/// <summary>
	/// Plays SE_001, then tweens MainCamera over 0.5 seconds back to local position (0, 1.3, -6)
	/// and a zero rotation, taking the shortest turn. The canvas is hidden at once, not when the
	/// tween ends.
	/// </summary>
	public void CameraBackes(){
		GameObject.Find ("SoundManegers").SendMessage ("SE_001");
		GameObject camerab = GameObject.Find("MainCamera");
		camerab.transform.DOLocalMove(new Vector3(0, 1.3f, -6f), 0.5f, false);
		camerab.transform.DORotate(new Vector3 (0,0,0),0.5f,RotateMode.Fast);
		GameObject eyeCanvas = GameObject.Find("CanvasYajirishi");
		eyeCanvas.GetComponent<Canvas>().enabled = false;
	}

	void CanvasAlpha01(){
			GameObject CanvasAlpha = GameObject.Find ("CanvasFade");
			CanvasAlpha.GetComponent<Canvas>().enabled = false;
	}
	
	/// <summary>
	/// The canvas is enabled before the fade starts because Start left it disabled, and a fade on a
	/// disabled canvas would not be seen. The 1 second fade matches the 1.0f delay used by every
	/// ButtonPush handler.
	/// </summary>
	void Commonloading(){
			GameObject CanvasAlpha = GameObject.Find ("CanvasFade");
			CanvasAlpha.GetComponent<Canvas>().enabled = true;
			canvasGroup.DOFade( 1.0f, 1f );
			GameObject.Find ("SoundManegers").SendMessage ("SE_001");
	}

	/// <summary>
	/// Stage must name a method of this class, such as "LoadStage05" or "Ending", and that method
	/// is invoked 1.8 seconds later, when this slower fade ends. If no method has that name, no
	/// scene loads and the screen stays covered. Being private with a string argument, it is
	/// reached by name, for example through SendMessage.
	/// </summary>
	void StageClear(string Stage){
		GameObject CanvasAlpha = GameObject.Find ("CanvasFade");
		CanvasAlpha.GetComponent<Canvas>().enabled = true;
		canvasGroup.DOFade( 1.0f, 1.8f );
		GameObject.Find ("SoundManegers").SendMessage ("SE_003");
		Invoke(Stage,1.8f);
	}

	/// <summary>
	/// The ButtonPush handlers are public so they can be wired to Button events. Each one fades
	/// out, then loads its scene after the fade ends.
	/// </summary>
	public void ButtonPushTitle (){
		Commonloading ();
		Invoke("LoadTitle",1.0f);
	}

	public void ButtonPushInfo (){
		Commonloading ();
		Invoke("LoadInfo",1.0f);
	}

	public void ButtonPushSSelect1 (){
		Commonloading ();
		Invoke("LoadSS01",1.0f);
	}

	public void ButtonPushSSelect2 (){
		Commonloading ();
		Invoke("LoadSS02",1.0f);
	}


	/// <summary>
	/// ButtonPushS01 to S40 map one to one to LoadStage01 to LoadStage40, which load the scenes
	/// "Stage01" to "Stage40".
	/// </summary>
	public void ButtonPushS01 (){
		Commonloading ();
		Invoke("LoadStage01",1.0f);
	}

	public void ButtonPushS02 (){
		Commonloading ();
		Invoke("LoadStage02",1.0f);
	}

	public void ButtonPushS03 (){
		Commonloading ();
		Invoke("LoadStage03",1.0f);
	}

	public void ButtonPushS04 (){
		Commonloading ();
		Invoke("LoadStage04",1.0f);
	}

	public void ButtonPushS05 (){
		Commonloading ();
		Invoke("LoadStage05",1.0f);
	}

	public void ButtonPushS06 (){
		Commonloading ();
		Invoke("LoadStage06",1.0f);
	}

	public void ButtonPushS07 (){
		Commonloading ();
		Invoke("LoadStage07",1.0f);
	}

	public void ButtonPushS08 (){
		Commonloading ();
		Invoke("LoadStage08",1.0f);
	}

	public void ButtonPushS09 (){
		Commonloading ();
		Invoke("LoadStage09",1.0f);
	}

	public void ButtonPushS10 (){
		Commonloading ();
		Invoke("LoadStage10",1.0f);
	}

	public void ButtonPushS11 (){
		Commonloading ();
		Invoke("LoadStage11",1.0f);
	}

	public void ButtonPushS12 (){
		Commonloading ();
		Invoke("LoadStage12",1.0f);
	}

	public void ButtonPushS13 (){
		Commonloading ();
		Invoke("LoadStage13",1.0f);
	}

	public void ButtonPushS14 (){
		Commonloading ();
		Invoke("LoadStage14",1.0f);
	}

	public void ButtonPushS15 (){
		Commonloading ();
		Invoke("LoadStage15",1.0f);
	}

	public void ButtonPushS16 (){
		Commonloading ();
		Invoke("LoadStage16",1.0f);
	}

	public void ButtonPushS17 (){
		Commonloading ();
		Invoke("LoadStage17",1.0f);
	}

	public void ButtonPushS18 (){
		Commonloading ();
		Invoke("LoadStage18",1.0f);
	}

	public void ButtonPushS19 (){
		Commonloading ();
		Invoke("LoadStage19",1.0f);
	}
	public void ButtonPushS20 (){
		Commonloading ();
		Invoke("LoadStage20",1.0f);
	}

	public void ButtonPushS21 (){
		Commonloading ();
		Invoke("LoadStage21",1.0f);
	}

	public void ButtonPushS22 (){
		Commonloading ();
		Invoke("LoadStage22",1.0f);
	}

	public void ButtonPushS23 (){
		Commonloading ();
		Invoke("LoadStage23",1.0f);
	}

	public void ButtonPushS24 (){
		Commonloading ();
		Invoke("LoadStage24",1.0f);
	}

	public void ButtonPushS25 (){
		Commonloading ();
		Invoke("LoadStage25",1.0f);
	}

	public void ButtonPushS26 (){
		Commonloading ();
		Invoke("LoadStage26",1.0f);
	}

	public void ButtonPushS27 (){
		Commonloading ();
		Invoke("LoadStage27",1.0f);
	}

	public void ButtonPushS28 (){
		Commonloading ();
		Invoke("LoadStage28",1.0f);
	}

	public void ButtonPushS29 (){
		Commonloading ();
		Invoke("LoadStage29",1.0f);
	}

	public void ButtonPushS30 (){
		Commonloading ();
		Invoke("LoadStage30",1.0f);
	}

	public void ButtonPushS31 (){
		Commonloading ();
		Invoke("LoadStage31",1.0f);
	}

	public void ButtonPushS32 (){
		Commonloading ();
		Invoke("LoadStage32",1.0f);
	}

	public void ButtonPushS33 (){
		Commonloading ();
		Invoke("LoadStage33",1.0f);
	}

	public void ButtonPushS34 (){
		Commonloading ();
		Invoke("LoadStage34",1.0f);
	}

	public void ButtonPushS35 (){
		Commonloading ();
		Invoke("LoadStage35",1.0f);
	}

	public void ButtonPushS36 (){
		Commonloading ();
		Invoke("LoadStage36",1.0f);
	}

	public void ButtonPushS37 (){
		Commonloading ();
		Invoke("LoadStage37",1.0f);
	}

	public void ButtonPushS38 (){
		Commonloading ();
		Invoke("LoadStage38",1.0f);
	}

	public void ButtonPushS39 (){
		Commonloading ();
		Invoke("LoadStage39",1.0f);
	}
	public void ButtonPushS40 (){
		Commonloading ();
		Invoke("LoadStage40",1.0f);
	}

	/// <summary>
	/// The Load methods are called only by string through Invoke, so each name must match its
	/// Invoke string exactly. SceneManager.LoadScene needs the scene to be in the build settings;
	/// otherwise it logs an error and the current scene stays.
	/// </summary>
	void LoadTitle(){
		SceneManager.LoadScene("TitleScene");
	}
	void LoadInfo(){
		SceneManager.LoadScene("Information");
	}
	void LoadSS01(){
		SceneManager.LoadScene("StageSelect01");
	}
	void LoadSS02(){
		SceneManager.LoadScene("StageSelect02");
	}

	void LoadStage01(){
		SceneManager.LoadScene("Stage01");
	}

	void LoadStage02(){
		SceneManager.LoadScene("Stage02");
	}

	void LoadStage03(){
		SceneManager.LoadScene("Stage03");
	}

	void LoadStage04(){
		SceneManager.LoadScene("Stage04");
	}

	void LoadStage05(){
		SceneManager.LoadScene("Stage05");
	}

	void LoadStage06(){
		SceneManager.LoadScene("Stage06");
	}

	void LoadStage07(){
		SceneManager.LoadScene("Stage07");
	}

	void LoadStage08(){
		SceneManager.LoadScene("Stage08");
	}

	void LoadStage09(){
		SceneManager.LoadScene("Stage09");
	}

	void LoadStage10(){
		SceneManager.LoadScene("Stage10");
	}

	void LoadStage11(){
		SceneManager.LoadScene("Stage11");
	}

	void LoadStage12(){
		SceneManager.LoadScene("Stage12");
	}

	void LoadStage13(){
		SceneManager.LoadScene("Stage13");
	}

	void LoadStage14(){
		SceneManager.LoadScene("Stage14");
	}

	void LoadStage15(){
		SceneManager.LoadScene("Stage15");
	}

	void LoadStage16(){
		SceneManager.LoadScene("Stage16");
	}

	void LoadStage17(){
		SceneManager.LoadScene("Stage17");
	}

	void LoadStage18(){
		SceneManager.LoadScene("Stage18");
	}

	void LoadStage19(){
		SceneManager.LoadScene("Stage19");
	}

	void LoadStage20(){
		SceneManager.LoadScene("Stage20");
	}

	void LoadStage21(){
		SceneManager.LoadScene("Stage21");
	}

	void LoadStage22(){
		SceneManager.LoadScene("Stage22");
	}

	void LoadStage23(){
		SceneManager.LoadScene("Stage23");
	}

	void LoadStage24(){
		SceneManager.LoadScene("Stage24");
	}

	void LoadStage25(){
		SceneManager.LoadScene("Stage25");
	}

	void LoadStage26(){
		SceneManager.LoadScene("Stage26");
	}

	void LoadStage27(){
		SceneManager.LoadScene("Stage27");
	}

	void LoadStage28(){
		SceneManager.LoadScene("Stage28");
	}

	void LoadStage29(){
		SceneManager.LoadScene("Stage29");
	}

	void LoadStage30(){
		SceneManager.LoadScene("Stage30");
	}

	void LoadStage31(){
		SceneManager.LoadScene("Stage31");
	}

	void LoadStage32(){
		SceneManager.LoadScene("Stage32");
	}

	void LoadStage33(){
		SceneManager.LoadScene("Stage33");
	}

	void LoadStage34(){
		SceneManager.LoadScene("Stage34");
	}

	void LoadStage35(){
		SceneManager.LoadScene("Stage35");
	}

	void LoadStage36(){
		SceneManager.LoadScene("Stage36");
	}

	void LoadStage37(){
		SceneManager.LoadScene("Stage37");
	}

	void LoadStage38(){
		SceneManager.LoadScene("Stage38");
	}

	void LoadStage39(){
		SceneManager.LoadScene("Stage39");
	}

	void LoadStage40(){
		SceneManager.LoadScene("Stage40");
	}

	/// <summary>
	/// No ButtonPush handler calls this; passing "Ending" to StageClear reaches it.
	/// </summary>
	void Ending(){
		SceneManager.LoadScene("Ending");
	}

	public void OurApps(){
		// Only Android and iOS players open a page; on any other platform, including the editor,
		// the method does nothing.
		if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");}
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			Application.OpenURL ("itms-apps://itunes.com/apps/examplestudio");}
	}

	/// <summary>
	/// Same platform check as OurApps, opening this app's review page on each store.
	/// </summary>
	public void Review(){
		if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.DOOORS5");}
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		Application.OpenURL ("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=0000000000&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software");}
	}

	public void CMPlay(){
		// Sends the same ChartboostView message that StageSelect01 sends on start, and throws if
		// no active object is named "commons".
		GameObject.Find("commons").SendMessage("ChartboostView");
	}
}
