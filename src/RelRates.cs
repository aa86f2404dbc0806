/*
 * An empty behaviour with no fields, messages or state.
 */
using UnityEngine;

public class RelRates : MonoBehaviour
{
}
