namespace Setup.Properties
{
	/// <summary>The strings of Properties\Resources.resx (embedded as Setup.Properties.Resources.resources).</summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("Setup.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string CannotConnectToTheSqlServerInstance
		{
			get { return ResourceManager.GetString("CannotConnectToTheSqlServerInstance", resourceCulture); }
		}
	}
}
