/*
 * Forwards clicks on a bait list entry to the shop canvas, sending this GameObject's name parsed
 * as an int as the bait index. Add and subtract clicks are refused while
 * GamesManager.Instance.YuerSuoDing is set, and a message is shown through the FishingGame on bj1
 * instead. Icon clicks skip that check.
 */
using UnityEngine;
using UnityEngine.UI;
public class YuerList : MonoBehaviour {
	//提示框变量
	public FishingGame blvar;
	// Use this for initialization
	public YuerList()
	{

	}
	void Start () {
	blvar = GameObject.Find ("bj1").GetComponent<FishingGame>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//当前鱼饵被点击，显示鱼饵描述，还有鱼饵减号选中图片
	public void click(){
		if (!GamesManager.Instance.YuerSuoDing) {
			// int.Parse throws unless the object's name is an integer.
			GameObject.Find ("Canvas_shop(Clone)").SendMessage ("YuerAddButtonClick", int.Parse(gameObject.name),SendMessageOptions.DontRequireReceiver);
		} else {
			Debug.Log ("饵料融合中，重配请重新开饵。");
			blvar.open_xxk_piao2 ("商品饵太多了");

		}
	}
	public void subclick(){
		
		if (!GamesManager.Instance.YuerSuoDing) {
			GameObject.Find ("Canvas_shop(Clone)").SendMessage ("YuerSubButtonClick", int.Parse(gameObject.name),SendMessageOptions.DontRequireReceiver);
		} else {

			Debug.Log ("饵料融合中，重配请重新开饵。");
			blvar.open_xxk_piao2 ("饵料融合中，重配请重新开饵。");

		}
	}
	//鱼饵图标被点击
	public void IconClick(){
		GameObject.Find ("Canvas_shop(Clone)").SendMessage ("YuerIconButtonClick", int.Parse(gameObject.name),SendMessageOptions.DontRequireReceiver);
	}
	
}
