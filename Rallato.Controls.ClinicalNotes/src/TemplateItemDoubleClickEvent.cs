/*
 * Delegate signature whose handlers receive the sender and a CNTemplate.
 */
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes;

public delegate void TemplateItemDoubleClickEvent(object sender, CNTemplate clinicalTemp);
