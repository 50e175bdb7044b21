// Stand-in for I2 Localization's Localize component: keeps its terms and shows the primary term as the object's text (there is no translation data).
using UnityEngine;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		public string Term;
		public string SecondaryTerm;

		public void SetTerm(string primary)
		{
			SetTerm(primary, null);
		}

		public void SetTerm(string primary, string secondary)
		{
			Term = primary;
			if (secondary != null)
				SecondaryTerm = secondary;
			OnLocalize();
		}

		void OnEnable()
		{
			OnLocalize();
		}

		void OnLocalize()
		{
			if (string.IsNullOrEmpty(Term))
				return;
			tk2dTextMesh tk = GetComponent<tk2dTextMesh>();
			TextMesh tm;
			if (tk)
				tk.text = Term;
			else if (tm = GetComponent<TextMesh>())
				tm.text = Term;
		}
	}
}
