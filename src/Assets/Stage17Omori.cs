/*
 * Finds the child objects Hanma and Oke, hides both on start, and offers private methods that show
 * either one or hide both again; nothing in this class calls them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Stage17Omori : MonoBehaviour {
	private GameObject Hanma;
	private GameObject Oke;

	// Use this for initialization
	void Start () {
		Hanma = transform.Find("Hanma").gameObject;
		Oke = transform.Find("Oke").gameObject;
		Hanma.SetActive(false);
		Oke.SetActive(false);
	}
	
	private void HanmaActive () {
		Hanma.SetActive(true);
	}

	private void OkeActive () {
		Oke.SetActive(true);
	}

	private void Ryoukeshi () {
		Hanma.SetActive(false);
		Oke.SetActive(false);
	}
}
