/*
 * Pairs a child index with a parent index, serializable for Unity.
 */
using System;
using UnityEngine;

[Serializable]
public struct serializationInfo
{
	public int childIndex;
	public int parentIndex;
}
