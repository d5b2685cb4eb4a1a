/*
 * Component with no members, so attaching it adds no behaviour to its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class _Animation_Importer : MonoBehaviour {

}
