// Stand-in for the SocialConnector plug-in (the phone's share sheet), not rebuilt: a share logs what it was asked to share.
using UnityEngine;

namespace SocialConnector
{
	public static class SocialConnector
	{
		public static void Share(string text, string url) => Engine.Log($"Share: \"{text}\" {url}");
		public static void Share(string text, string url, string textureUrl) => Engine.Log($"Share: \"{text}\" {url} image {textureUrl}");
	}
}
