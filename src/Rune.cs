/*
 * An empty component with no fields or methods, giving its object no behaviour.
 */
using UnityEngine;

public class Rune : MonoBehaviour {
}
