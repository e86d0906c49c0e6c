/*
 * Holds one setting value and optionally mirrors it into a property of an Infragistics toolbar
 * tool. Setting Value stores it, writes it into the bound tool's named property by reflection,
 * then raises ValueChanged. BindMe attaches to a tool. Only a StateButtonTool bound to "Checked"
 * (any letter case) also listens for the tool's property changes and copies Checked back into
 * Value. The m_dontRefire flag stops that copy from being written straight back into the tool.
 * ClearBinding, also reached through IDisposable.Dispose, detaches the handlers and forgets the
 * tool.
 */
using System;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;


namespace Rallato.Controls.TxPresenter
{
    public class BindableSettingElement : IDisposable
    {
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Starts null, so the first assignment of any non-null object counts as a change.
        /// </summary>
        private object m_value = null;
        /// <summary>
        /// True only while a tool event handler is copying the tool's state into Value. While it is
        /// set, NotifyBoundObjectItem skips the write-back into the tool.
        /// </summary>
        private bool m_dontRefire = false;

        public BindableSettingElement() { }

        /// <summary>
        /// Goes through the Value setter. At this point nothing is bound and no handler can be
        /// subscribed yet, so only m_value is set.
        /// </summary>
        public BindableSettingElement(object o)
        {
            this.Value = o;
        }

        public string BoundProperityName { get; private set; } = string.Empty;

        /// <summary>
        /// Bound object can be null.  This will clear the binding without shutting
        /// down teh Value property.  When unset, the Value will still report correctly.
        /// </summary>
        public void ClearBinding()
        {
            // Handlers are removed only for a ToolBase bound to "Checked", the one case where
            // BindMe subscribes. Removing a delegate that was never added leaves an event
            // unchanged.
            if (this.BoundObject != null)
            {
                if (this.BoundObject is Infragistics.Win.UltraWinToolbars.ToolBase &&
                   string.Compare(this.BoundProperityName, "Checked", true) == 0)
                {
                    (this.BoundObject as Infragistics.Win.UltraWinToolbars.ToolBase).ToolValueChanged -=
                        this.InfragisticToolBase_ValueChanged;
                    (this.BoundObject as Infragistics.Win.UltraWinToolbars.ToolBase).SubObjectPropChanged -=
                        this.BindableSettingElement_SubObjectPropChanged;
                }

            }
            // The stored value is kept. Value keeps reporting the last value after unbinding.
            this.BoundProperityName = string.Empty;
            this.BoundObject = null;
        }

        void IDisposable.Dispose()
        {
            this.ClearBinding();
        }

        public virtual object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // The object comparison is by reference, so two separately boxed equal values
                // count as different and still trigger the write-back and the event.
                if (m_value != value)
                {
                    m_value = value;
                    // The tool is updated before ValueChanged fires, so event handlers already see
                    // the tool carrying the new value.
                    this.NotifyBoundObjectItem(value);

                    // Fire change event
                    if (this.ValueChanged != null)
                        this.ValueChanged(this, new EventArgs());
                }
            }
        }

        public object BoundObject { get; private set; } = null;

        /// <summary>
        /// Any previous binding is released first, so one element is bound to at most one object at
        /// a time.
        /// </summary>
        public virtual void BindMe(object o, string dataMember)
        {
            if (this.BoundObject != null)
            {
                this.ClearBinding();
            }

            // The object and member name are recorded before the type check below. A non-ToolBase
            // argument is still stored when the exception is thrown.
            this.BoundObject = o;
            this.BoundProperityName = dataMember;


            if (o is Infragistics.Win.UltraWinToolbars.ToolBase)
            {
                bool isExpanded = false;
                // Only a StateButtonTool with a "Checked" binding (case-insensitive) gets a
                // listener. Other ToolBase objects are bound one way: Value pushes into them, but
                // their changes are not read back.
                if (string.Compare(dataMember, "Checked", true) == 0 &&
                     o is StateButtonTool)
                {
                    isExpanded = true;

                }
                if (isExpanded)
                {
                    (o as ToolBase).SubObjectPropChanged +=
                        new SubObjectPropChangeEventHandler(BindableSettingElement_SubObjectPropChanged);
                }

            }
            else
            {
                // A null argument also lands here, and o.GetType() then throws before this message
                // is built.
                throw new Exception("Element may not be bound to entity of type " + o.GetType().ToString());

            }

        }

        // This is required here, so that he bindable listner will notify teh source objects when
        // this value is manually set.  I am not sure if this is always required, or is a race
        // condition.  As this is required as my code has evolved. If you remove it, do a through
        // test of the it code-base (when this is used with the ultra tool bars).
        internal void ManualNotifyBoundObjectItem()
        {
            // Pushes the current value even when it has not changed. The m_dontRefire guard still
            // applies.
            NotifyBoundObjectItem(this.Value);
        }
        private void NotifyBoundObjectItem(object newValue)
        {
            try
            {
                if (this.BoundObject != null && m_dontRefire == false)
                {
                    // Reflection uses the runtime type with DeclaredOnly, so the property must be
                    // declared on that exact type. A property inherited from a base class is not
                    // found, and the exception is written to the console.
                    Type t = this.BoundObject.GetType();
                    // get the value of the new Value property.
                    object oldValue = t.InvokeMember(BoundProperityName,
                                                     BindingFlags.GetProperty |
                                                         BindingFlags.Instance |
                                                         BindingFlags.Public |
                                                         BindingFlags.DeclaredOnly |
                                                         BindingFlags.NonPublic,
                                                     null, this.BoundObject, new object[] { });
                    // If not the property
                    if (oldValue != newValue)
                    {
                        // Because the read value is compared by reference, this set normally runs
                        // even when the tool already holds an equal value.
                        t.InvokeMember(BoundProperityName,
                                            BindingFlags.SetProperty |
                                                        BindingFlags.Instance |
                                                        BindingFlags.Public |
                                                        BindingFlags.DeclaredOnly |
                                                        BindingFlags.NonPublic,
                                                   null, this.BoundObject, new object[] { newValue });
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error in notify BoundObject item : " + e.Message);
            }
        }

        private void InfragisticToolBase_ValueChanged(object sender, ToolEventArgs e)
        {
            // Marks the update as tool-originated, so the Value setter below does not write
            // Checked back into the same tool.
            m_dontRefire = true; // prevent re-roundtripping
            try
            {
                if (string.Compare(this.BoundProperityName, "Checked", true) == 0 &&
                     e.Tool is StateButtonTool)
                {
                    (this.Value) = (e.Tool as StateButtonTool).Checked;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error in infragisics listener" + ex.Message);
            }
            m_dontRefire = false;
        }

        private void BindableSettingElement_SubObjectPropChanged(PropChangeInfo propChange)
        {
            // Same guard as the toolbar value handler. The catch handles every exception, so the
            // flag is always cleared again below.
            m_dontRefire = true;
            try
            {
                if (string.Compare(this.BoundProperityName, "Checked", true) == 0 &&
                     propChange.Source is StateButtonTool)
                {
                    (this.Value) = (propChange.Source as StateButtonTool).Checked;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error in infragisics listener" + ex.Message);
            }

            m_dontRefire = false;

        }

    }
}
