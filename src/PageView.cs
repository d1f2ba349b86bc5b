using UnityEngine;

public class PageGroupData
{
	public GameObject m_Page;
}

/// <summary>
/// Tabbed pages: only the page at m_index is shown.
/// </summary>
public class PageView : MonoBehaviour
{
	public PageGroupData[] m_Pages;
	public int m_index;

	public int Index
	{
		get { return m_index; }
	}

	public void SetIndex(int index)
	{
		m_index = index;
		for (int i = 0; i < m_Pages.Length; i++)
		{
			m_Pages[i].m_Page.SetActive(i == index);
		}
	}
}
