using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.CodeDom.Compiler;
using System.Security;

namespace FunWithChatGpt
{
	public partial class Resource
	{
		public partial class Style
		{
			static Style()
            {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

			private Style()
			{
			}
		}
	}
}
