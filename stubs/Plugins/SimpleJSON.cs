// Stand-in for the SimpleJSON helper: the namespace only, for the scripts' using.
namespace SimpleJSON
{
	static class JSONNamespace { }
}
