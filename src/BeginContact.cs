/*
 * Callback for a contact start, passing an angle in radians.
 */
using UnityEngine;

public delegate void BeginContact(float radian);
