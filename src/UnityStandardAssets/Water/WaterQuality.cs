/*
 * Quality levels valued Low 0, Medium 1, High 2, so they compare by rank.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public enum WaterQuality
	{
		High     	=2,
		Medium     =1,
		Low  =0
		
	}
}
