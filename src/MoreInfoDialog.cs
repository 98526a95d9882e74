/*
 * Fills a three-tab form from one Error: the name, message, severity, time and numeric code; a
 * text of the exception and its whole inner-exception chain; and the source object's type and
 * ToString text. When the exception or the source is null, Hide is called on that tab instead.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace Ellalin.Metrology.ErrorHandling {
	internal partial class MoreInfoDialog : Form {
		public MoreInfoDialog(Error error) {
			InitializeComponent();
			// In the designer, only the layout is built and no Error fields are read.
			if(DesignMode) {
				return;
			}

			Text = error.Name;
			//
			// update the generic page
			//
			errorName.Text = error.Name;
			// A multiline TextBox breaks lines only on "\r\n", so bare "\n" is converted.
			errorMessage.Text = error.Message.Replace("\n", "\r\n");
			severity.Text = String.Format("Severity: {0}", error.Severity);
			time.Text = error.Time.ToLongTimeString();
			// The cast shows the code's numeric value, for example "Code: 9278", rather than the
			// enum name.
			code.Text = String.Format("Code: {0}", (Int32)error.Code);
			//
			// update the stack trace page
			//
			if(error.Exception == null) {
				exceptionPage.Hide();
			} else {
				Exception e = error.Exception;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				s.AppendFormat("\nException: {0}\n", e.GetType());
				s.AppendFormat("{0}\n", e.Message);
				s.AppendFormat("{0}\n", e.StackTrace);
				
				for(Exception inner = e.InnerException; inner != null; inner = inner.InnerException) {
					s.AppendFormat("\nInner Exception: {0}\n", inner.GetType());
					s.AppendFormat("{0}\n", inner.Message);
					s.AppendFormat("{0}\n", inner.StackTrace);
				}
				//
				// update the text box.
				//
				s.Replace("\n", "\r\n");
				stackTrace.Text = s.ToString();
			}

			//
			// update the source page
			//
			if(error.Source == null) {
				sourcePage.Hide();
			} else {
				sourceType.Text = error.Source.GetType().ToString();
				sourceString.Text = error.Source.ToString();
			}
		}

		#region Button Event Handlers

		private void button1_Click(object sender, EventArgs e) {
			Close();
		}
		#endregion
	}
}
