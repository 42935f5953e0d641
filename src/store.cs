/*
 * Marks the ingamegui object's store part; InGameGUI looks it up.
 */
using UnityEngine;

public class store : MonoBehaviour {
}
