/*
 * Serializable enum naming three terrain feature kinds: mountains, hills and plateaus.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum FeatureType { Mountains, Hills, Plateaus };
