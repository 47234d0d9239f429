/*
 * Shared enums for platform and sub-platform, straight and diagonal directions, and game status.
 * Both direction enums start with none, so their default value means no direction.
 */
using UnityEngine;

public enum PlatformType { PC, Mobile, Unknown };
public enum SubPlatformType { PC, Web, Android, iOS, Unknown };

public enum direction { none, left, right, up, down };
public enum diagDirection { none, leftUp, rightUp, rightDown, leftDown };

public enum GameStatus { pre, inProgress, defeated, victory, restarting, quitting };
