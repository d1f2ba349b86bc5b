using UnityEngine;

/// <summary>
/// A web view shown in a rectangle of canvas_width x canvas_height.
/// </summary>
public class RectWebView : MonoBehaviour
{
	public string Url;
	public float canvas_width;
	public float canvas_height;
	public WebViewService m_WebView = new WebViewService();

	public void LoadUrl(string url)
	{
		Url = url;
		m_WebView.Show(url, canvas_width, canvas_height);
	}
}
