/*
 * Marks the root of the shop prefab. OverMaxDhk holds the prefab in shopprefab; an instance of it
 * under shop_pos is the Canvas_shop(Clone) that yushibuff and YuerList look up.
 */
using UnityEngine;

public class GameItem : MonoBehaviour {
}
