/*
 * Lets this object be dragged left and right along X, but only once Nejihazuahi has been called.
 * Until then both drag handlers do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;//マウスイベント関数を使うのに必要

public class Stage23Drug : MonoBehaviour, IBeginDragHandler, IDragHandler {

	public float Xbig;	//マウス値右位置【各奥スプライトのcs上にて数値企画が可能】
	public float Xsmall;	//マウス値左位置
	public float Yz;	//マウス値Y軸固定（空間上では無意味）
	public float Zz;	//マウス値Z軸固定
	
	/// <summary>
	/// False until Nejihazuahi runs; nothing in this class sets it back.
	/// </summary>
	bool handler;

	// ドラッグ開始時処理
	public void OnBeginDrag(PointerEventData eventData){
		//ドラッグが可能であれば（ドラッグ可能のタイミング：下記「削減2017/09/12実施）
		if(handler == true){
			GameObject.Find("SoundManegers").SendMessage("SE_009");
		}
	}
	
	
	
	
	
	//ドラッグしている間処理
	public void OnDrag(PointerEventData eventData){
		//ドラッグが可能であれば
		if(handler == true){
			// Every 300 pixels of pointer movement shifts the world X by one unit, so a 30 pixel
			// drag moves it 0.1.
			gameObject.GetComponent<Transform>().position += new Vector3((eventData.delta.x /300), 0 , 0);
			//マウスの値をx軸値を300で割りgameObjectXの値とする
			if(this.transform.position.x <= Xsmall){ //↓マウス値が左端もしくは右端を超えないようにする処理（例300で割っているので20が1とかなのかな）
				// Reaching either bound snaps the local position to that X, with Y and Z fixed at
				// Yz and Zz.
				this.transform.localPosition = new Vector3(Xsmall, Yz, Zz);//最小値を1にすると、1未満にこの関数が発生する
			}
			if(this.transform.position.x >= Xbig){ //↓マウス値が左端もしくは右端を超えないようにする処理
				this.transform.localPosition = new Vector3(Xbig, Yz, Zz);//最大値を1にすると、1以上にこの関数が発生する
			}
		}
	}
	
	
	//削減2017/09/12実施
	void Nejihazuahi () {	//操作音も削減
		handler = true;
	}
}
