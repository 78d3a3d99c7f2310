/*
 * Calls the overridable updateUIMask before each VisibleChanged event is raised.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
	public class TrialRunControlBase : UserControl
	{
		public virtual void updateUIMask()
		{
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			this.updateUIMask();
			base.OnVisibleChanged(e);
		}
	}
}
