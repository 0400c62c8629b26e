/*
 * Two share actions for buttons, each playing SE_001 first: SocialPost shares an escape-success
 * message and SocialPostT a game introduction. Each picks Japanese or English text by system
 * language and calls SocialConnector.Share. Android shares text and a store link, while iOS also
 * attaches an image from the Raw folder under Application.dataPath.
 */
using UnityEngine;
using SocialConnector;

namespace SocialConnector{
	public class SocialConnectorPost : MonoBehaviour {

		public void SocialPost()
		{
            GameObject.Find("SoundManegers").SendMessage("SE_001");

            if (Application.platform == RuntimePlatform.Android)
            {
                // Compares the enum's name as a string; it matches the same cases as the direct
                // enum test used on iOS below.
                if (Application.systemLanguage.ToString() == "Japanese")
                {
                    SocialConnector.Share("脱出成功！ DOOORS 5 ", "https://play.google.com/store/apps/details?id=com.drarivia.DOOORS5");
                }
                else {
                    SocialConnector.Share("Escape succeeded !! DOOORS 5 ", "https://play.google.com/store/apps/details?id=com.drarivia.DOOORS5");
                }
            }
            // A separate if, not an else-if; on any platform other than Android or iOS, such as
            // the Editor, nothing is shared and only the sound plays.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    // The image path resolves to socialimage.png inside the Raw folder of the
                    // app's data path.
                    SocialConnector.Share("脱出成功！ DOOORS 5", "http://itunes.apple.com/app/idYOUR_APP_STORE_ID", Application.dataPath + "/Raw/socialimage.png");
                }
                else
                {
                    SocialConnector.Share("Escape succeeded !! DOOORS 5", "http://itunes.apple.com/app/idYOUR_APP_STORE_ID", Application.dataPath + "/Raw/socialimage.png");
                }
            }
        }

		/// <summary>
		/// Same flow as SocialPost, but with the introductory text and socialimageT.png.
		/// </summary>
		public void SocialPostT()
		{
			GameObject.Find("SoundManegers").SendMessage("SE_001");

            if (Application.platform == RuntimePlatform.Android)
            {
                if (Application.systemLanguage.ToString() == "Japanese")
                {
                    SocialConnector.Share("脱出ゲーム DOOORS 5 ", "https://play.google.com/store/apps/details?id=com.drarivia.DOOORS5");
                }
                else {
                    SocialConnector.Share("DOOORS 5 - room escape game - ", "https://play.google.com/store/apps/details?id=com.drarivia.DOOORS5");
                }
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    SocialConnector.Share("脱出ゲーム DOOORS 5", "http://itunes.apple.com/app/idYOUR_APP_STORE_ID", Application.dataPath + "/Raw/socialimageT.png");
                }
                else
                {
                    SocialConnector.Share("DOOORS 5 - room escape game -", "http://itunes.apple.com/app/idYOUR_APP_STORE_ID", Application.dataPath + "/Raw/socialimageT.png");
                }
            }
        }

	}


}
