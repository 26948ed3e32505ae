// Stand-in for NGUI's label: it only holds the text that the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
