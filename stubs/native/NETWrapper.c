/* Stand-in for the product's NETWrapper.dll: _UpdateQuestionnairesWithMedicalAlertQuestions updates
 * the native questionnaire forms, which do not exist here, so there is nothing to update. */
void _UpdateQuestionnairesWithMedicalAlertQuestions(void)
{
}
