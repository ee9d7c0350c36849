/*
 * Five dialog outcomes numbered 0 to 4, with YES at zero.
 */
using UnityEngine;

public enum IOSDialogResult {

	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4
}
