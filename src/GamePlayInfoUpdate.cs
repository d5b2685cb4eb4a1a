using UnityEngine;

/// <summary>
/// Marks the gameplay info panel, two levels below its canvas, that Crossfade_ looks for.
/// </summary>
[System.Serializable]
public class GamePlayInfoUpdate : MonoBehaviour {

}
