using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour
{
	
	/// <summary>
	/// Loads the chosen level in the background; the scene index is the level number plus the
	/// loading scene offset.
	/// </summary>
	IEnumerator Start ()
	{
		AsyncOperation aSync = Application.LoadLevelAsync (LvlMenu.lvl + LvlMenu.loading);
		
		yield return aSync;
		
	}
	
	
}
