/*
 * Declares an empty internal class with no members or behavior.
 */
using UnityEngine;

namespace com.mobileapptracking {
	internal class MATExterns {
	}
}
