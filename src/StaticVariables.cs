/*
 * Holds one global brake flag, false until something sets it.
 */
using UnityEngine;

public static class StaticVariables {

	public static bool isBrake = false;


}
