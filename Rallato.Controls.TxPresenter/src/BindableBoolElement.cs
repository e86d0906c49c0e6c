/*
 * Presents the stored setting as a bool. Reads unbox the base object value. Writes reach the base
 * setter only when the bool actually differs, because the base setter compares boxed objects by
 * reference and would treat every newly boxed bool as a change.
 */
namespace Rallato.Controls.TxPresenter
{
    public class BindableBoolElement : BindableSettingElement
    {
         public BindableBoolElement(bool value) :
                              base(value) 
         {
      
         }
         
         /// <summary>
         /// Bool value on
         /// </summary>
         public new bool Value
         {
             get
             {
                 return (bool)base.Value;
             }
             set
             {
                 if (this.Value != value)
                 {
                     base.Value = value;
                 }
             }
         }
     }
}
