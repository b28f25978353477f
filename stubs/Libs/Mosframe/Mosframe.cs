// Stands in for the Mosframe UI library, of which one game file imports the namespace and uses nothing.
namespace Mosframe
{
	// A namespace reaches another assembly only through a type.
	static class NamespaceMarker { }
}
