/*
 * On start, writes the saved "bestScore" value into the linked text as a string.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class BestSign : MonoBehaviour {

	void Start () {
		scoreText.text = string.Empty + ObscuredPrefs.GetInt ("bestScore");
	}
}

public partial class BestSign
{
    public Text scoreText;
}
