using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Rallato.Common.MVPCore
{
	/// <summary>
	/// A view a presenter drives: it raises Load when it comes up, holds the data its controls are
	/// bound to, shows messages and asks to finish (OK).
	/// </summary>
	public interface IView
	{
		event EventHandler Load;
		object DataContext { get; set; }
		DialogResult ShowMessage(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon);
		void FinishRequest();
	}

	public interface ICloseableView
	{
		void Close();
	}

	/// <summary>A WPF window bound to its view model.</summary>
	public interface IViewWpf<T> : ICloseableView
	{
		bool? DialogResult { get; set; }
		void Bind(T viewModel);
		bool? Display();
	}

	public interface IPresenter<out T> where T : IView
	{
		T View { get; }
		void OnInteractionStart();
		bool CanFinish();
		void OnInteractionFinished(DialogResult dialogResult);
	}

	/// <summary>A view that makes (once) and keeps its own presenter.</summary>
	public interface IPresenterAware<T>
	{
		T Presenter { get; }
		T GenerateDefaultPresenter();
	}

	/// <summary>
	/// Drives one view: the interaction starts when the view loads (OnInteractionStart); a form
	/// view may close with OK only when CanFinish agrees, and OnInteractionFinished gets how it
	/// closed. Launch shows a form view and reports whether it closed with OK.
	/// </summary>
	public class Presenter<T> : IPresenter<T> where T : IView
	{
		private DialogResult m_result = DialogResult.None;

		public Presenter(T view)
		{
			View = view;
			view.Load += (sender, e) => OnInteractionStart();
			Form form = view as Form;
			if (form != null)
			{
				form.FormClosing += OnFormClosing;
				form.FormClosed += (sender, e) => OnInteractionFinished(m_result = form.DialogResult);
			}
		}

		public T View { get; private set; }

		public virtual void OnInteractionStart()
		{
		}

		public virtual bool CanFinish()
		{
			return true;
		}

		public virtual void OnInteractionFinished(DialogResult dialogResult)
		{
		}

		public bool Launch(bool modal)
		{
			return Launch(modal, null);
		}

		/// <summary>Shows the view (a form); true when it was closed with OK.</summary>
		public bool Launch(bool modal, IWin32Window parent)
		{
			Form form = View as Form;
			if (form == null)
				throw new InvalidOperationException("Only a form view can be launched.");
			if (!modal)
			{
				form.Show(parent);
				return true;
			}
			form.ShowDialog(parent);
			return m_result == DialogResult.OK;
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			Form form = (Form)sender;
			if (form.DialogResult == DialogResult.OK && !CanFinish())
			{
				form.DialogResult = DialogResult.None;
				e.Cancel = true;
			}
		}
	}

	/// <summary>A presenter of any view.</summary>
	public class Presenter : Presenter<IView>
	{
		public Presenter(IView view) : base(view)
		{
		}
	}

	public delegate void ViewActionRequestEventHandler<T>(object sender, ViewActionRequestEventArgs<T> e);

	/// <summary>A view asks whether an action on Parameter may go ahead (CanProceed).</summary>
	public class ViewActionRequestEventArgs<T> : EventArgs
	{
		public ViewActionRequestEventArgs(T parameter)
		{
			Parameter = parameter;
		}

		public T Parameter { get; private set; }
		public bool CanProceed { get; set; }
	}

	/// <summary>Base of view models: raises PropertyChanged when Set changes a value.</summary>
	public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

namespace Rallato.Common.MVPCore.Commands
{
	/// <summary>An action a view binds to a control.</summary>
	public interface ICommand
	{
		event EventHandler CanExecuteChanged;
		bool CanExecute(object parameter);
		void Execute(object parameter);
		void RaiseCanExecuteChanged();
	}

	/// <summary>Base of commands that can always run unless they say otherwise.</summary>
	public abstract class CommandBase
	{
		public event EventHandler CanExecuteChanged;

		public virtual bool CanExecute(object parameter)
		{
			return true;
		}

		public virtual void Execute(object parameter)
		{
		}

		protected void RaiseCanExecuteChanged()
		{
			EventHandler handler = CanExecuteChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	/// <summary>A command made of an action and (optionally) the test whether it can run.</summary>
	public class DelegateCommand : ICommand, System.Windows.Input.ICommand
	{
		private readonly Func<bool> m_canExecute;
		private readonly Action m_execute;

		public DelegateCommand(Action execute) : this(() => true, execute)
		{
		}

		public DelegateCommand(Func<bool> canExecute, Action execute)
		{
			m_canExecute = canExecute;
			m_execute = execute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return m_canExecute();
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
				m_execute();
		}

		public void RaiseCanExecuteChanged()
		{
			EventHandler handler = CanExecuteChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	/// <summary>Runs commands for a view and ties them to its controls.</summary>
	public class CommandManager
	{
		/// <summary>Runs the command when it can run.</summary>
		public static void Invoke(ICommand command)
		{
			Invoke(command, null);
		}

		private static void Invoke(ICommand command, object parameter)
		{
			if (command != null && command.CanExecute(parameter))
				command.Execute(parameter);
		}

		/// <summary>
		/// A click on the control runs the command; the control is enabled only while the command
		/// can run.
		/// </summary>
		public void CreateCommandBinding(Control control, ICommand command)
		{
			CreateCommandBinding(control, command, null);
		}

		/// <summary>The same, with the parameter the command gets read when it runs.</summary>
		public void CreateCommandBinding(Control control, ICommand command, Func<object> parameter)
		{
			if (command == null)
				return;
			Func<object> read = parameter ?? (() => null);
			control.Click += (sender, e) => Invoke(command, read());
			control.Enabled = command.CanExecute(read());
			command.CanExecuteChanged += (sender, e) => control.Enabled = command.CanExecute(read());
		}
	}
}

namespace Rallato.Common.MVPCore.Forms
{
	using Rallato.Common.MVPCore.Commands;

	/// <summary>A form that is a view: DataContext, messages, finish request and its commands.</summary>
	public class FormView : Form, IView
	{
		private object m_dataContext;

		public FormView()
		{
			CommandManager = new CommandManager();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommandManager CommandManager { get; private set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataContext
		{
			get { return m_dataContext; }
			set
			{
				object old = m_dataContext;
				m_dataContext = value;
				if (!ReferenceEquals(old, value))
					OnDataContextChanged(old, value);
			}
		}

		protected virtual void OnDataContextChanged(object oldValue, object newValue)
		{
		}

		public DialogResult ShowMessage(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(this, text, caption, buttons, icon);
		}

		/// <summary>Closes with OK (the presenter's CanFinish may keep it open).</summary>
		public void FinishRequest()
		{
			DialogResult = DialogResult.OK;
			if (!Modal)
				Close();
		}
	}
}

namespace Rallato.Common.Commands
{
	using Rallato.Common.MVPCore;

	/// <summary>Closes the window given as the command parameter.</summary>
	public class OnCloseCommand : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return parameter is ICloseableView || parameter is Form;
		}

		public void Execute(object parameter)
		{
			if (parameter is ICloseableView)
				((ICloseableView)parameter).Close();
			else if (parameter is Form)
				((Form)parameter).Close();
		}
	}
}
