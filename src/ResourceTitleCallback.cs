/*
 * Declares a callback that takes no parameters and returns nothing.
 */
using UnityEngine;

public delegate void ResourceTitleCallback();
