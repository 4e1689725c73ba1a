/*
 * Holds FishingGame and bmob_con references; its Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeiKengTop : MonoBehaviour
{
    public FishingGame blvar;
    // Use this for initialization
    public bmob_con bmob_convar;
    void Start()
    {

    }

    void Update()
    {

    }
}
