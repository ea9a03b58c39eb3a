/*
 * A coin is either in its normal state or moving toward the interface.
 */
using UnityEngine;

public enum CoinState {Normal, MoveTowardsGUI}
