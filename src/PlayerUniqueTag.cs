/*
 * String marker that trigger scripts compare to recognise specific objects.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Touch;

public class PlayerUniqueTag : MonoBehaviour
{
	public string Tag;
}
