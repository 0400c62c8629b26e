/*
 * Holds ten textures assigned in the Inspector and swaps this object's material main texture to
 * one of them on request. The ChangeT methods are private and take no arguments, so they are
 * reached by name, for example through SendMessage.
 */
using UnityEngine;

public class TxcChanger : MonoBehaviour {

	public Texture Txc00;
	public Texture Txc01;
	public Texture Txc02;
	public Texture Txc03;
	public Texture Txc04;
	public Texture Txc05;
	public Texture Txc06;
	public Texture Txc07;
	public Texture Txc08;
	public Texture Txc09;
	
	void ChangeT00 () {
		// Renderer.material gives this renderer its own material instance, so other objects
		// sharing the material keep their texture. An unassigned field sets the main texture to
		// null.
		GetComponent<Renderer>().material.mainTexture = Txc00;
	}
	
	void ChangeT01 () {
		GetComponent<Renderer>().material.mainTexture = Txc01;
	}
	
	void ChangeT02 () {
		GetComponent<Renderer>().material.mainTexture = Txc02;
	}
	
	void ChangeT03 () {
		GetComponent<Renderer>().material.mainTexture = Txc03;
	}
	
	void ChangeT04 () {
		GetComponent<Renderer>().material.mainTexture = Txc04;
	}
	
	void ChangeT05 () {
		GetComponent<Renderer>().material.mainTexture = Txc05;
	}
	
	void ChangeT06 () {
		GetComponent<Renderer>().material.mainTexture = Txc06;
	}
	
	void ChangeT07 () {
		GetComponent<Renderer>().material.mainTexture = Txc07;
	}
	
	void ChangeT08 () {
		GetComponent<Renderer>().material.mainTexture = Txc08;
	}
	
	void ChangeT09 () {
		GetComponent<Renderer>().material.mainTexture = Txc09;
	}
	
}
