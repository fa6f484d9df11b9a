/*
 * Builds a small, always-on-top tool window that holds one progress bar. The constructor runs
 * InitializeComponent, which sets up the bar and the form through static helpers. Each helper
 * casts its object arguments back to the WinForms type it needs and sets one property or makes one
 * call. Layout is suspended before setup and resumed at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Licensing
{
	internal partial class ProgressForm : Form
	{
		/// <summary>
		/// Typed as object and cast to Container in DisposeContainer, so any other non-null value
		/// would throw InvalidCastException there.
		/// </summary>
		private object components = null;

		/// <summary>
		/// Created as a ProgressBar in InitializeComponent but stored as object, so every helper
		/// casts it back before use.
		/// </summary>
		public object progressBar1;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProgressForm()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The container is released only on explicit disposal, not from the finalizer path,
			// and is skipped while it is still null.
			if (disposing && components != null)
			{
				DisposeContainer(components);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Because the bar is docked Fill, its 123x10 size matches the 123x10 client size. With the
		/// ProgressBar default range of 0 to 100, a value of 65 shows the bar 65% full.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(GetTypeFromHandle(typeof(ProgressForm).TypeHandle));
			progressBar1 = new ProgressBar();
			SuspendControlLayout(this);
			SetDock(progressBar1, DockStyle.Fill);
			SetLocation(progressBar1, new Point(0, 0));
			SetControlName(progressBar1, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(25278));
			SetControlSize(progressBar1, new Size(123, 10));
			SetTabIndex(progressBar1, 0);
			SetProgressValue(progressBar1, 65);
			SetAutoScaleBaseSize(this, new Size(5, 13));
			SetClientSize(this, new Size(123, 10));
			AddControl(GetControls(this), progressBar1);
			SetBorderStyle(this, FormBorderStyle.FixedToolWindow);
			SetIcon(this, (Icon)GetResourceObject(resources, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(25306)));
			SetFormName(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(25330));
			SetStartPosition(this, FormStartPosition.CenterScreen);
			SetText(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(25356));
			SetTopMost(this, value: true);
			ResumeControlLayout(this, performLayout: false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeContainer(object target)
		{
			((Container)target).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object target)
		{
			((Control)target).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDock(object target, DockStyle value)
		{
			((Control)target).Dock = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocation(object target, Point value)
		{
			((Control)target).Location = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object target, object value)
		{
			((Control)target).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlSize(object target, Size value)
		{
			((Control)target).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabIndex(object target, int value)
		{
			((Control)target).TabIndex = value;
		}

		/// <summary>
		/// The Value setter throws ArgumentOutOfRangeException outside Minimum..Maximum; 65 lies
		/// inside the default 0..100.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object target, int value)
		{
			((ProgressBar)target).Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleBaseSize(object target, Size value)
		{
			((Form)target).AutoScaleBaseSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientSize(object target, Size value)
		{
			((Form)target).ClientSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object target)
		{
			return ((Control)target).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControl(object collection, object control)
		{
			((Control.ControlCollection)collection).Add((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBorderStyle(object target, FormBorderStyle value)
		{
			((Form)target).FormBorderStyle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object resources, object name)
		{
			// ResourceManager.GetObject returns null when no resource has that name.
			return ((ResourceManager)resources).GetObject((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIcon(object target, object value)
		{
			((Form)target).Icon = (Icon)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormName(object target, object value)
		{
			((Control)target).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStartPosition(object target, FormStartPosition value)
		{
			((Form)target).StartPosition = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetText(object target, object value)
		{
			((Control)target).Text = (string)value;
		}

		/// <summary>
		/// Keeps the form above windows that are not topmost.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTopMost(object target, bool value)
		{
			((Form)target).TopMost = value;
		}

		/// <summary>
		/// Passing false ends the suspension without forcing an immediate layout pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object target, bool performLayout)
		{
			((Control)target).ResumeLayout(performLayout);
		}
	}
}
