/*
 * Holds one static sign-in flag shared by all callers, which stays false until something sets it.
 */
using UnityEngine;

public static class SignInShare
{
	public static bool isSignIn = false;
}
