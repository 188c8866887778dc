/*
 * Builds a two-element integer range from an item through late-bound member lookups, files ranges
 * into lists keyed by an integer, and tests two ranges for overlap with inclusive bounds. The
 * range comes from a nested member read of the item converted to int, widened by one when a method
 * on this control, given a second nested member read, returns true. Runtime call sites are created
 * lazily and kept in static fields, so every instance shares them after the first call.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.CSharp.RuntimeBinder;

namespace MasterMapper {
	public partial class UserControl_List_base : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged {
		/// <summary>
		/// Holds the cached call sites that _minmax uses; each field stays null until its first
		/// use.
		/// </summary>
		private static class MinMaxSites {
			public static CallSite<Func<CallSite, object, int>> ToInt;
			public static CallSite<Func<CallSite, object, object>> StartHolder;
			public static CallSite<Func<CallSite, object, object>> StartValue;
			public static CallSite<Func<CallSite, object, bool>> IsTrue;
			public static CallSite<Func<CallSite, UserControl_List_base, object, object>> Check;
			public static CallSite<Func<CallSite, object, object>> CheckHolder;
			public static CallSite<Func<CallSite, object, object>> CheckValue;
		}

		/// <summary>
		/// Makes a call site that reads the member whose name StringTable gives for nameId from any
		/// object, resolving it at run time in the context of this class.
		/// </summary>
		private static CallSite<Func<CallSite, object, object>> CreateGetMemberSite(int nameId) {
			return CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, StringTable.Get(nameId), typeof(UserControl_List_base), new CSharpArgumentInfo[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
		}

		/// <summary>
		/// Returns {min, max} with max equal to min or min + 1; for example, a start value of 5
		/// gives {5, 6} when the check is true and {5, 5} when it is false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int[] _minmax(object item) {
			int[] range = new int[2];
			if (MinMaxSites.ToInt == null) {
				MinMaxSites.ToInt = CallSite<Func<CallSite, object, int>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, typeof(int), typeof(UserControl_List_base)));
			}
			if (MinMaxSites.StartValue == null) {
				MinMaxSites.StartValue = CreateGetMemberSite(7822);
			}
			if (MinMaxSites.StartHolder == null) {
				MinMaxSites.StartHolder = CreateGetMemberSite(3012);
			}
			// The start value comes from a member of a member of item, so both reads must succeed
			// before the conversion to int.
			object startHolder = MinMaxSites.StartHolder.Target(MinMaxSites.StartHolder, item);
			object startValue = MinMaxSites.StartValue.Target(MinMaxSites.StartValue, startHolder);
			int min = MinMaxSites.ToInt.Target(MinMaxSites.ToInt, startValue);
			int max = min;
			if (MinMaxSites.IsTrue == null) {
				MinMaxSites.IsTrue = CallSite<Func<CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(UserControl_List_base), new CSharpArgumentInfo[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
			}
			if (MinMaxSites.Check == null) {
				MinMaxSites.Check = CallSite<Func<CallSite, UserControl_List_base, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.InvokeSimpleName, StringTable.Get(7860), null, typeof(UserControl_List_base), new CSharpArgumentInfo[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null), CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
			}
			if (MinMaxSites.CheckValue == null) {
				MinMaxSites.CheckValue = CreateGetMemberSite(7782);
			}
			if (MinMaxSites.CheckHolder == null) {
				MinMaxSites.CheckHolder = CreateGetMemberSite(3042);
			}
			object checkHolder = MinMaxSites.CheckHolder.Target(MinMaxSites.CheckHolder, item);
			object checkValue = MinMaxSites.CheckValue.Target(MinMaxSites.CheckValue, checkHolder);
			object checkResult = MinMaxSites.Check.Target(MinMaxSites.Check, this, checkValue);
			// The result of the invoked method is tested through the language's truth rules, so a
			// non-bool result still needs a true operator to pass.
			if (MinMaxSites.IsTrue.Target(MinMaxSites.IsTrue, checkResult)) {
				max++;
			}
			range[0] = min;
			range[1] = max;
			return range;
		}

		/// <summary>
		/// Appends range to the list for key, creating that list on first use; the same range added
		/// twice is stored twice.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddToGroup(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int[]>> groups, int[] range, int key) {
			if (!groups.ContainsKey(key)) {
				groups[key] = new System.Collections.Generic.List<int[]>();
				groups[key].Add(range);
				return;
			}
			groups[key].Add(range);
		}

		/// <summary>
		/// Treats both ranges as inclusive with [0] &lt;= [1]; the four checks test whether either
		/// endpoint of one lies inside the other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool RangesOverlap(int[] first, int[] second) {
			// Shared endpoints count, so {3, 4} and {4, 6} overlap.
			if (first[0] >= second[0] && first[0] <= second[1]) {
				return true;
			}
			if (first[1] >= second[0] && first[1] <= second[1]) {
				return true;
			}
			if (second[0] >= first[0] && second[0] <= first[1]) {
				return true;
			}
			if (second[1] >= first[0] && second[1] <= first[1]) {
				return true;
			}
			// No endpoint is contained, as with {1, 2} and {3, 4}; adjacent ranges such as {2, 3}
			// and {4, 5} also end here.
			return false;
		}
	}
}
