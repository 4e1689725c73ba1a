/*
 * Locks the rod while this dialog is active: OnEnable calls GanFalse and OnDisable calls GanTrue
 * on gan's FishingRod, and both are skipped if gan is not found.
 */
using UnityEngine;
/// <summary>
/// DHK自动关闭
/// </summary>
public class DHK_OK : MonoBehaviour {

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
    void Update()
    {

    }
    
    void OnEnable()
    {
        if (GameObject.Find("gan"))
        {
            GameObject.Find("gan").GetComponent<FishingRod>().GanFalse();
            print("OnEnable");
        }
    }

    void OnDisable()
    {
        if (GameObject.Find("gan"))
        {
            GameObject.Find("gan").GetComponent<FishingRod>().GanTrue();
            print("OnDisable");
        }
    }
    /// <summary>
    /// 删除子类
    /// </summary>
    public void DeleteChild()
    {
        // Destroy takes effect at frame end, so childCount does not shrink during the loop and
        // every child under DHK_Pos is removed.
        for (int i = 0; i < GameObject.Find("DHK_Pos").transform.childCount; i++)
        {
            Destroy(GameObject.Find("DHK_Pos").transform.GetChild(i).gameObject);
        }
    }
}
