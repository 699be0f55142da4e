/*
 * Loads scene LvlMenu.lvl + LvlMenu.loading asynchronously; for example, level 2 gives scene 10.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour
{
	
	IEnumerator Start ()
	{
		yield return Application.LoadLevelAsync (LvlMenu.lvl + LvlMenu.loading);
		
	}
	
	
}
