/*
 * Recomputes AnimationCurve tangents from each key's stored tangent modes, and builds keyframes
 * with chosen modes, by reading and writing the Keyframe struct's non-public m_TangentMode field
 * through reflection. In that integer, bit 0 (value 1) is the broken flag, bits 1–2 (mask 6) hold
 * the left or in mode, and bits 3–4 (mask 24) hold the right or out mode. The setters take an
 * object so that a boxed Keyframe is changed in place; GetNew boxes, sets and then unboxes.
 */
using UnityEngine;
using System.Reflection;

namespace CurveExtended
{
	public static class CurveExtension

	{
		public static void UpdateAllLinearTangents (this AnimationCurve curve)
		{
			// Each index is handed on, and UpdateTangentsFromMode decides per side whether
			// anything changes.
			for (int i = 0; i < curve.keys.Length; i++) {
				UpdateTangentsFromMode (curve, i);
			}
		}
		
		public static void UpdateTangentsFromMode (AnimationCurve curve, int index)
		{
			// Out-of-range indices leave the curve untouched.
			if (index < 0 || index >= curve.length) {
				return;
			}
			Keyframe key = curve [index];
			// The left side uses the previous key, so key 0 keeps its in-tangent.
			if (KeyframeUtil.GetKeyTangentMode (key, 0) == TangentMode.Linear && index >= 1) {
				key.inTangent = CalculateLinearTangent (curve, index, index - 1);
				// Keyframe is a struct read as a copy, so the change only reaches the curve
				// through MoveKey; the same local is reused below, so this inTangent survives the
				// second write.
				curve.MoveKey (index, key);
			}
			if (KeyframeUtil.GetKeyTangentMode (key, 1) == TangentMode.Linear && index + 1 < curve.length) {
				key.outTangent = CalculateLinearTangent (curve, index, index + 1);
				curve.MoveKey (index, key);
			}
			// Smooth on either side smooths the whole key with weight 0, after any linear update
			// above.
			if (KeyframeUtil.GetKeyTangentMode (key, 0) == TangentMode.Smooth || KeyframeUtil.GetKeyTangentMode (key, 1) == TangentMode.Smooth) {
				curve.SmoothTangents (index, 0);
			}
		}
		
		public static float CalculateLinearTangent (AnimationCurve curve, int index, int toIndex)
		{
			// Slope between the two keys: a key at time 1, value 2 and a neighbour at time 3,
			// value 6 give (2-6)/(1-3) = 2, whichever key is first.
			return (curve [index].value - curve [toIndex].value) / (curve [index].time - curve [toIndex].time);
		}		
	}

	/// <summary>
	/// Reads and writes the tangent-mode bits and builds keyframes with given modes.
	/// </summary>
	public class KeyframeUtil
	{
		
		public static Keyframe GetNew (float time, float value, TangentMode leftAndRight)
		{
			return GetNew (time, value, leftAndRight, leftAndRight);
		}
		
		public static Keyframe GetNew (float time, float value, TangentMode left, TangentMode right)
		{
			// Boxing lets FieldInfo.SetValue modify this one object; on an unboxed struct it would
			// change a temporary copy.
			object boxed = new Keyframe (time, value);
			// Setting the broken flag allows the left and right modes to differ.
			SetKeyBroken (boxed, true);
			SetKeyTangentMode (boxed, 0, left);
			SetKeyTangentMode (boxed, 1, right);
			Keyframe key = (Keyframe)boxed;
			// Stepped sides get an infinite tangent.
			if (left == TangentMode.Stepped) {
				key.inTangent = Mathf.Infinity;
			}
			if (right == TangentMode.Stepped) {
							key.outTangent = Mathf.Infinity;
						}
			return key;
		}

		public static void SetKeyTangentMode (object keyframe, int leftRight, TangentMode mode)
		{
			System.Type type = typeof(Keyframe);
			FieldInfo fi = type.GetField ("m_TangentMode", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			int tangentMode = (int)fi.GetValue (keyframe);
			if (leftRight == 0) {
				// Clears bits 1–2, then writes the mode there: starting from 1 with a mode value
				// of 2 gives (1 & ~6) | 4 = 5.
				tangentMode &= ~6;
				tangentMode |= (int)mode << 1;
			} else {
				tangentMode &= ~24;
				tangentMode |= (int)mode << 3;
			}
			fi.SetValue (keyframe, tangentMode);
			// Reads the bits back and logs when a mode value does not fit in its two bits.
			if (GetKeyTangentMode (tangentMode, leftRight) != mode) {
				Debug.Log ("bug");
			}
		}
		
		public static TangentMode GetKeyTangentMode (int tangentMode, int leftRight)
		{
			if (leftRight == 0) {
				return (TangentMode)((tangentMode & 6) >> 1);
			}
			return (TangentMode)((tangentMode & 24) >> 3);
		}
		
		/// <summary>
		/// Same decoding as above, reading the raw field from the passed keyframe.
		/// </summary>
		public static TangentMode GetKeyTangentMode (Keyframe keyframe, int leftRight)
		{
			System.Type type = typeof(Keyframe);
			FieldInfo fi = type.GetField ("m_TangentMode", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			int tangentMode = (int)fi.GetValue (keyframe);
			if (leftRight == 0) {
				return (TangentMode)((tangentMode & 6) >> 1);
			}
			return (TangentMode)((tangentMode & 24) >> 3);
		}

		/// <summary>
		/// Sets the key broken.
		/// </summary>
		/// <param name="keyframe">object need to be boxed with Keyframe type</param>
		/// <param name="broken">If set to <c>true</c> broken.</param>
		public static void SetKeyBroken (object keyframe, bool broken)
		{
			System.Type type = typeof(Keyframe);
			FieldInfo fi = type.GetField ("m_TangentMode", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			int tangentMode = (int)fi.GetValue (keyframe);
			// Bit 0 is the broken flag; the mode bits are left as they are.
			if (broken) {
				tangentMode |= 1;
			} else {
				tangentMode &= ~1;
			}
			fi.SetValue (keyframe, tangentMode);
		}
		
		public static bool isKeyBroken (object keyframe)
		{
			System.Type type = typeof(Keyframe);
			FieldInfo fi = type.GetField ("m_TangentMode", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			int tangentMode = (int)fi.GetValue (keyframe);
			// True when bit 0 of the tangent-mode field is set.
			return (tangentMode & 1) != 0;
		}
	}
}
