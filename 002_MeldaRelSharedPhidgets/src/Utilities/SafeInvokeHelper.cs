using System;
using System.Reflection;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// Runs a control's method, named as a string, on the control's thread.
	/// </summary>
	public static class SafeInvokeHelper
	{
		/// <summary>
		/// Finds the instance method by name and number of arguments, private ones included, and
		/// runs it through the control's Invoke.
		/// </summary>
		public static void Invoke(Control target, string methodName, params object[] args)
		{
			foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
				{
					target.Invoke(new Func<object>(delegate { return method.Invoke(target, args); }));
					return;
				}
			}
			throw new MissingMethodException(target.GetType().Name, methodName);
		}
	}
}
