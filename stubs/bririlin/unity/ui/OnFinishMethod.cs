// Stand-in for the bririlin framework's OnFinishMethod: called with the text a panel returns.
namespace bririlin.unity.ui {
	public delegate void OnFinishMethod(string text);
}
