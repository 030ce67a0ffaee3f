using UnityEngine;
using UnityEditor;

public class NightClamp : MonoBehaviour {

}
