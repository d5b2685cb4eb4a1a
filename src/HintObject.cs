/*
 * Serializable Unity component with no behaviour; its overridable Main does nothing.
 */
using UnityEngine;

[System.Serializable]

public class HintObject : MonoBehaviour
{

	public virtual void Main() {
	}
}
