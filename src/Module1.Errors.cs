using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The generic and system categories: one object each for the life of the module, since
	/// categories are compared by address.
	/// </summary>
	private unsafe static readonly std._Generic_error_category* genericCategory = (std._Generic_error_category*)NativeMemory.AllocZeroed((nuint)sizeof(std._Generic_error_category));

	private unsafe static readonly std._System_error_category* systemCategory = (std._System_error_category*)NativeMemory.AllocZeroed((nuint)sizeof(std._System_error_category));

	/// <summary>
	/// A category holds nothing to release.
	/// </summary>
	internal unsafe static void DestroyErrorCategory(std.error_category* self) {
	}

	internal unsafe static std.error_category* GenericCategory() {
		return (std.error_category*)Module1.genericCategory;
	}

	internal unsafe static std.error_category* SystemCategory() {
		return (std.error_category*)Module1.systemCategory;
	}
}
