/*
 * Distinguishes plain text phases from text phases that branch.
 */
using UnityEngine;

public enum DialoguerTextPhaseType
{
	Text,
	BranchedText
}
