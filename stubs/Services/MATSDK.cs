// Stand-in for the mobile app tracking SDK (MATSDK): setup calls and measured events are written
// to standard output.
using System;

namespace MATSDK
{
	public class MATEvent
	{
		public string name;
		public int? quantity;
		public int? level;

		public MATEvent(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name + (quantity != null ? " quantity=" + quantity : "") + (level != null ? " level=" + level : "");
		}
	}

	public static class MATBinding
	{
		/// <summary>
		/// Only the advertiser id is printed and the conversion key is dropped; the real Init hands
		/// both to the native tracking SDK.
		/// </summary>
		public static void Init(string advertiserId, string conversionKey)
		{
			Log("Init advertiser " + advertiserId);
		}

		public static void MeasureSession()
		{
			Log("MeasureSession");
		}

		public static void MeasureEvent(MATEvent matEvent)
		{
			Log("MeasureEvent " + matEvent);
		}

		public static void SetDelegate(bool enable)
		{
			Log("SetDelegate " + enable);
		}

		public static void SetPackageName(string packageName)
		{
			Log("SetPackageName " + packageName);
		}

		public static void CheckForDeferredDeeplinkWithTimeout(int timeoutMillis)
		{
			Log("CheckForDeferredDeeplinkWithTimeout " + timeoutMillis);
		}

		public static void SetDebugMode(bool debug)
		{
			Log("SetDebugMode " + debug);
		}

		public static void SetAllowDuplicates(bool allow)
		{
			Log("SetAllowDuplicates " + allow);
		}

		static void Log(string text)
		{
			Console.WriteLine("MAT: " + text);
		}
	}
}
