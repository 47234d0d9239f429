/*
 * Declares shared callback delegates and a three-state override for booleans.
 */
using UnityEngine;

public delegate void OnAnimationComplete();
public delegate void BaseIntDelegate(int i);
public delegate void BaseDelegate();

public enum ForceBoolean { none, forceTrue, forceFalse }
