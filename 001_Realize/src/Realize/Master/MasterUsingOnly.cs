namespace Realize.Master
{
	/// <summary>DescriptionGenerator imports this namespace without using anything from it.</summary>
	internal static class MasterUsingOnly { }
}
