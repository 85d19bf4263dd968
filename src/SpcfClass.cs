using System;

namespace Intuit.Spc.Foundations.Portability.Reflect
{
	/// <summary>
	/// The portable class object: it stands for a .NET type.
	/// </summary>
	[Serializable]
	public class SpcfClass
	{
		#region CTORs

		/// <summary>
		/// Creates the class object for the given type.
		/// </summary>
		public SpcfClass( Type type )
		{
			mType = type;
		}
		#endregion

		private readonly Type mType;
	}
}
