/*
 * Declares the static state shared by the LicensingRuntime partial class and its nested
 * FingerprintHelpers: fourteen object/bool pairs on the outer class and ten fields on the helper
 * class.
 */
namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		// The cached values of the fingerprint getters and their "already read" flags, in the
		// order the static constructor resets them.
		private static object MalJpqFS7A;
		private static bool fbxJCAwLDa;
		private static object dqWJvdqsoa;
		private static bool GJaJcBZZac;
		private static object MsgJXgBvR3;
		private static bool zeDJxCQgSE;
		private static object ecAJ6dih1o;
		private static bool itvJ8AJOE7;
		private static object g9jJyQ72Pp;
		private static bool XIOJj9baxA;
		private static object k1RJEsRlD3;
		private static bool gAVJKg3jPh;
		private static object tdHJQ3HTha;
		private static bool ot5JN59aOa;
		private static object RlkJVmMWiR;
		private static bool O1MJkQxxR3;
		private static object XoPJzbjRbK;
		private static bool R3fdY0gElA;
		private static object Ynbd3mxSfF;
		private static bool WX1dJTs1eh;
		private static object IO3ddkQAM5;
		private static bool ilXdGKrHUJ;
		private static object jEXdlPritr;
		private static bool eV9d9S5Mrh;
		private static object wHrdWkR1MI;
		private static bool MF5deksTWV;
		private static object m3udP4ydZx;
		private static bool dHQd5D4Fvj;

		internal partial class FingerprintHelpers
		{
			/// <summary>
			/// The FingerprintHelpers static constructor gives the three text fields an empty
			/// string and the two list fields new ArrayLists. It sets the five flags, in
			/// declaration order, to true, true, true, false and false.
			/// </summary>
			private static object sIHd7F895A;
			private static bool lx2dHKsWsC;
			private static bool pKOdZiR0AZ;
			private static bool UcKdMGUuRJ;
			private static bool PhbdmE8BPm;
			private static object aJkdDVkfgO;
			private static object o1sdq8PAVI;
			private static object gchdUSRp0m;
			private static object Gb6dIQrtAy;
			private static bool MwQdwLwEaM;
		}
	}
}
