/*
 * Enumerates the three coordinate axes, X, Y and Z, as distinct values.
 */
using UnityEngine;

public enum ConstraintAxis {
	X,
	Y,
	Z
}
