using System.Collections.Generic;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// A view the user saved; its number is the "UserDefinedViews" command's parameter.
	/// </summary>
	public class UserDefinedView
	{
		public UserDefinedView(string name, int parameter)
		{
			Name = name;
			Parameter = parameter;
		}

		public string Name { get; private set; }
		public int Parameter { get; private set; }
	}

	public static class WpfUserDefinedViews
	{
		/// <summary>
		/// The native view manager's saved views, numbered from 1, read afresh on every call.
		/// </summary>
		public static List<UserDefinedView> Views
		{
			get
			{
				List<UserDefinedView> views = new List<UserDefinedView>();
				for (int i = 0; i < NativeViews.UserDefined.Count; i++)
				{
					views.Add(new UserDefinedView(NativeViews.UserDefined[i], i + 1));
				}
				return views;
			}
		}
	}
}
