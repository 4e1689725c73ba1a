/*
 * The loader on LoadingObject: HeiKengController.startGame sends it LoadNextLevel once the pond's
 * ticket is held, and it loads the fishing scene, where GamesManager.Instance.NowLevel (the pond's
 * level) is in play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {

	public void LoadNextLevel()
	{
		Debug.Log("LoadNextLevel:" + GamesManager.Instance.NowLevel);
		SceneManager.LoadScene(1);
	}
}
