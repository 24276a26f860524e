/*
 * Two values, open and close, for an open-or-closed state.
 */
using UnityEngine;

public enum lockerState{
	open,
	close
};
