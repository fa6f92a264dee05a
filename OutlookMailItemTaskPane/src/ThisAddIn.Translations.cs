/*
 * Replaces the add-in's user-facing texts with translations fetched from the server at run time.
 * DetermineTranslations asks the REST client singleton for the text list once. It then assigns
 * each Settings.Default property from the entry with the matching key, using the property's
 * current value as the fallback, and saves the settings at the end. Forms and dialogs read these
 * same Settings.Default properties, so the values set here decide their captions and messages,
 * including the warning caption the visitor form tests look for. The server call has to come
 * before the assignments, and Save after all of them.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Models;
using log4net;

namespace OutlookMailItemTaskPane
{
	public sealed partial class ThisAddIn : OutlookAddInBase
	{
		/// <summary>
		/// Fetches the translated texts from the server and copies each known key into the user
		/// settings. On any failure the settings are left as they were. Each setting looks up its
		/// key with a separate linear scan of texts.Text, so the cost is the number of settings
		/// times the number of entries. If the server sends a key more than once, the first entry
		/// in the list wins. Keys the server sends that are not listed here are ignored.
		/// </summary>
		private void DetermineTranslations()
		{
			// Stays null when the call throws. The null check below then skips every assignment
			// and the save, so the previous values remain.
			Texts texts = null;
			try
			{
				// Any exception from the client is caught here, so start-up continues with the
				// texts already in the settings.
				texts = PrileVelRestClient.Instance.GetTexts();
			}
			catch (System.Exception exc)
			{
				// The message is logged as an error with the exception attached. Nothing is shown
				// to the user, and the method returns normally.
				log.Error($"Retrieving translations failed ({exc.Message})!  Keep using defaults...", exc);
			}
			// A null result without an exception is treated like a failure: nothing is changed or
			// saved. Past this check, texts.Text is read outside the try. An exception raised
			// while reading it propagates to the caller instead of being logged here.
			if (texts != null)
			{
				// DefaultIfEmpty keeps the current setting when the server sends no entry with the
				// key, so a missing key leaves the built-in text in place instead of replacing it
				// with null. If the key is present but its value is null, null is still stored.
				Settings.Default.buttonApply = texts.Text.Where(t => t.Key == "okButtonText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.buttonApply).FirstOrDefault();
				// Each lookup reads its own setting as the fallback at the moment it runs, so a
				// value saved by an earlier run is kept when the server later omits the key. For
				// example, if one run stored a server text for buttonCancel and a later list lacks
				// cancelButtonText, buttonCancel keeps the stored text instead of returning to the
				// built-in one.
				Settings.Default.buttonCancel = texts.Text.Where(t => t.Key == "cancelButtonText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.buttonCancel).FirstOrDefault();
				// saveVisit and saveVisitor further down come from two different keys,
				// saveVisitButtonText and saveVisitorButtonText, so each can be translated
				// separately.
				Settings.Default.saveVisit = texts.Text.Where(t => t.Key == "saveVisitButtonText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.saveVisit).FirstOrDefault();
				// Setting names and server keys differ, as here where buttonShowWindow is filled
				// from thirdPartyVisitDetailsBar. Renaming the property leaves the lookup intact,
				// but changing the key string changes which server entry is used.
				Settings.Default.buttonShowWindow = texts.Text.Where(t => t.Key == "thirdPartyVisitDetailsBar").Select(t => t.Value).DefaultIfEmpty(Settings.Default.buttonShowWindow).FirstOrDefault();
				// Where throws when texts.Text is null, and the very first lookup already does so,
				// so in that case no setting changes and nothing is saved.
				Settings.Default.labelDetails = texts.Text.Where(t => t.Key == "visitDetailsTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelDetails).FirstOrDefault();
				// The key is compared as a whole string, so the shared thirdPartyConfiguration
				// prefix means nothing to this code.
				Settings.Default.labelHostname = texts.Text.Where(t => t.Key == "thirdPartyConfigurationHostNameLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelHostname).FirstOrDefault();
				// A lookup stops at its first match, so only keys that are missing scan the whole
				// list. With the 79 settings here and 100 entries, the worst case is 7,900 key
				// comparisons.
				Settings.Default.labelLocation = texts.Text.Where(t => t.Key == "visitLocationTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelLocation).FirstOrDefault();
				Settings.Default.labelParticipants = texts.Text.Where(t => t.Key == "thirdPartyExternalParticipantsInvitedLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelParticipants).FirstOrDefault();
				Settings.Default.labelPassword = texts.Text.Where(t => t.Key == "thirdPartyConfigurationPasswordLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelPassword).FirstOrDefault();
				// labelTCP takes the text of the HTTP port label key.
				Settings.Default.labelTCP = texts.Text.Where(t => t.Key == "thirdPartyConfigurationHttpPortLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelTCP).FirstOrDefault();
				Settings.Default.labelUsername = texts.Text.Where(t => t.Key == "thirdPartyConfigurationUsernameLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelUsername).FirstOrDefault();
				// The timeout label is stored as text like every other entry; no number is parsed
				// here.
				Settings.Default.labelConnectionCheckTimeOut = texts.Text.Where(t => t.Key == "thirdPartyConnectionTestTimeout").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelConnectionCheckTimeOut).FirstOrDefault();
				Settings.Default.clickToAdd = texts.Text.Where(t => t.Key == "thirdPartyAddParticipantLinkText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.clickToAdd).FirstOrDefault();
				Settings.Default.clickToEdit = texts.Text.Where(t => t.Key == "thirdPartyEditParticipantLinkText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.clickToEdit).FirstOrDefault();
				Settings.Default.isUnknown = texts.Text.Where(t => t.Key == "thirdPartyUnknownParticipantLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.isUnknown).FirstOrDefault();
				// optionsTitle and popUpTitle are filled from the two popup title keys.
				Settings.Default.optionsTitle = texts.Text.Where(t => t.Key == "thirdPartyConfigurationPopupTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.optionsTitle).FirstOrDefault();
				Settings.Default.popUpTitle = texts.Text.Where(t => t.Key == "thirdPartyVisitDetailsPopupTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.popUpTitle).FirstOrDefault();
				Settings.Default.editVisitor = texts.Text.Where(t => t.Key == "editVisitorTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.editVisitor).FirstOrDefault();
				Settings.Default.createVisitor = texts.Text.Where(t => t.Key == "createVisitorTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.createVisitor).FirstOrDefault();
				Settings.Default.saveVisitor = texts.Text.Where(t => t.Key == "saveVisitorButtonText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.saveVisitor).FirstOrDefault();
				Settings.Default.requiredField = texts.Text.Where(t => t.Key == "missingRequiredField").Select(t => t.Value).DefaultIfEmpty(Settings.Default.requiredField).FirstOrDefault();
				// The five resemblance keys supply the title, explanation, question and both
				// button captions of the dialog shown when a saved visitor resembles an existing
				// one. The tests find that dialog by its control name, so translating these texts
				// does not affect them.
				Settings.Default.resemblanceTitle = texts.Text.Where(t => t.Key == "visitorResemblancePopupTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.resemblanceTitle).FirstOrDefault();
				Settings.Default.resemblanceExplanation = texts.Text.Where(t => t.Key == "visitorResemblanceExplanationText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.resemblanceExplanation).FirstOrDefault();
				Settings.Default.resemblanceQuestion = texts.Text.Where(t => t.Key == "visitorResemblanceQuestion").Select(t => t.Value).DefaultIfEmpty(Settings.Default.resemblanceQuestion).FirstOrDefault();
				Settings.Default.resemblanceContinueButton = texts.Text.Where(t => t.Key == "visitorResemblanceContinueButton").Select(t => t.Value).DefaultIfEmpty(Settings.Default.resemblanceContinueButton).FirstOrDefault();
				Settings.Default.resemblanceUseButton = texts.Text.Where(t => t.Key == "visitorResemblanceUseExistingButton").Select(t => t.Value).DefaultIfEmpty(Settings.Default.resemblanceUseButton).FirstOrDefault();
				// The four grid title settings each use a key with the same name as the setting.
				Settings.Default.visitorGridCompanyAddressTitle = texts.Text.Where(t => t.Key == "visitorGridCompanyAddressTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.visitorGridCompanyAddressTitle).FirstOrDefault();
				Settings.Default.visitorGridCompanyCountryTitle = texts.Text.Where(t => t.Key == "visitorGridCompanyCountryTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.visitorGridCompanyCountryTitle).FirstOrDefault();
				Settings.Default.visitorGridCompanyNameTitle = texts.Text.Where(t => t.Key == "visitorGridCompanyNameTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.visitorGridCompanyNameTitle).FirstOrDefault();
				Settings.Default.visitorGridNameTitle = texts.Text.Where(t => t.Key == "visitorGridNameTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.visitorGridNameTitle).FirstOrDefault();
				Settings.Default.pleaseContact = texts.Text.Where(t => t.Key == "thirdPartyPleaseContactSystemAdministratorText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.pleaseContact).FirstOrDefault();
				// Each assignment is independent of the others: no lookup reads a setting written
				// by another line, so reordering these lines gives the same result.
				Settings.Default.removeVisitorNotAllowed = texts.Text.Where(t => t.Key == "thirdPartyRemoveVisitorFromVisitNotAllowedText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.removeVisitorNotAllowed).FirstOrDefault();
				Settings.Default.changeStartTimeOfVisitInProgress = texts.Text.Where(t => t.Key == "thirdPartyChangeStartTimeOfVisitInProgressNotAllowedText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.changeStartTimeOfVisitInProgress).FirstOrDefault();
				Settings.Default.notValidHost = texts.Text.Where(t => t.Key == "thirdPartyNoValidHostText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.notValidHost).FirstOrDefault();
				Settings.Default.changeTimeOfPassedVisit = texts.Text.Where(t => t.Key == "thirdPartyChangeTimeOfPassedVisitNotAllowedText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.changeTimeOfPassedVisit).FirstOrDefault();
				Settings.Default.changesToPassedVisit = texts.Text.Where(t => t.Key == "thirdPartyChangePassedVisitNotAllowedText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.changesToPassedVisit).FirstOrDefault();
				Settings.Default.imageTooLarge = texts.Text.Where(t => t.Key == "thirdPartyImageTooLargeText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.imageTooLarge).FirstOrDefault();
				Settings.Default.contactInformation = texts.Text.Where(t => t.Key == "thirdPartyContactInformationText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.contactInformation).FirstOrDefault();
				Settings.Default.companyNameText = texts.Text.Where(t => t.Key == "thirdPartyCompanyNameText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.companyNameText).FirstOrDefault();
				Settings.Default.settingsNotSet = texts.Text.Where(t => t.Key == "thirdPartyNoSettingsQuestionText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.settingsNotSet).FirstOrDefault();
				// Keys are compared with ==, which is case-sensitive, so this entry matches only a
				// server key spelled with the lower-case p exactly as written here.
				Settings.Default.changeSubjectNotAllowed = texts.Text.Where(t => t.Key == "thirdpartyChangeSubjectOfVisitInProgressNotAllowed").Select(t => t.Value).DefaultIfEmpty(Settings.Default.changeSubjectNotAllowed).FirstOrDefault();
				Settings.Default.labelVisitorDetails = texts.Text.Where(t => t.Key == "thirdPartyEnterVisitorDetailsText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelVisitorDetails).FirstOrDefault();
				Settings.Default.connectionError = texts.Text.Where(t => t.Key == "thirdPartyCheckConnectionSettingsText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.connectionError).FirstOrDefault();
				Settings.Default.invalidValue = texts.Text.Where(t => t.Key == "thirdPartyValueNotValidText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.invalidValue).FirstOrDefault();
				Settings.Default.pleaseMakeSure = texts.Text.Where(t => t.Key == "thirdPartyMakeSureAllVisitorsAreKnownText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.pleaseMakeSure).FirstOrDefault();
				Settings.Default.unexpectedException = texts.Text.Where(t => t.Key == "thirdPartyUnexpectedErrorText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.unexpectedException).FirstOrDefault();
				// imageFiles takes whatever text the server sends; no format is checked here.
				Settings.Default.imageFiles = texts.Text.Where(t => t.Key == "thirdPartyImageFiles").Select(t => t.Value).DefaultIfEmpty(Settings.Default.imageFiles).FirstOrDefault();
				Settings.Default.labelAboutVersion = texts.Text.Where(t => t.Key == "thirdPartyConfigurationVersionLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelAboutVersion).FirstOrDefault();
				Settings.Default.licenceException = texts.Text.Where(t => t.Key == "thirdPartyOutlookLicenceExceptionErrorText").Select(t => t.Value).FirstOrDefault();
				Settings.Default.unauthorizedException = texts.Text.Where(t => t.Key == "thirdPartyUnauthorizedExceptionErrorText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.unauthorizedException).FirstOrDefault();
				Settings.Default.deleteVisitFailed = texts.Text.Where(t => t.Key == "thirdPartyOutlookDeleteVisitFailedText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.deleteVisitFailed).FirstOrDefault();
				// The update dialog gets its message and title from separate keys. The finished
				// text comes from updateOutlookFinishedMessage, whose name differs from the
				// setting's.
				Settings.Default.updateQuestionMessage = texts.Text.Where(t => t.Key == "updateQuestionMessage").Select(t => t.Value).DefaultIfEmpty(Settings.Default.updateQuestionMessage).FirstOrDefault();
				Settings.Default.updateQuestionTitle = texts.Text.Where(t => t.Key == "updateQuestionTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.updateQuestionTitle).FirstOrDefault();
				Settings.Default.updateFinishedMessage = texts.Text.Where(t => t.Key == "updateOutlookFinishedMessage").Select(t => t.Value).DefaultIfEmpty(Settings.Default.updateFinishedMessage).FirstOrDefault();
				Settings.Default.updateErrorMessage = texts.Text.Where(t => t.Key == "updateErrorMessage").Select(t => t.Value).DefaultIfEmpty(Settings.Default.updateErrorMessage).FirstOrDefault();
				Settings.Default.updateErrorTitle = texts.Text.Where(t => t.Key == "updateErrorTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.updateErrorTitle).FirstOrDefault();
				// connectionErrorMessage and connectionErrorTitle are separate from
				// connectionError above, which comes from thirdPartyCheckConnectionSettingsText.
				Settings.Default.connectionErrorMessage = texts.Text.Where(t => t.Key == "connectionErrorMessage").Select(t => t.Value).DefaultIfEmpty(Settings.Default.connectionErrorMessage).FirstOrDefault();
				Settings.Default.connectionErrorTitle = texts.Text.Where(t => t.Key == "connectionErrorTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.connectionErrorTitle).FirstOrDefault();
				Settings.Default.labelAddCompanyLocation = texts.Text.Where(t => t.Key == "thirdPartyConfigurationAddCompanyLocationLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelAddCompanyLocation).FirstOrDefault();
				Settings.Default.labelTrustedList = texts.Text.Where(t => t.Key == "thirdPartyConfigurationTrustedListLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelTrustedList).FirstOrDefault();
				Settings.Default.labelServerSettings = texts.Text.Where(t => t.Key == "thirdPartyConfigurationServerSettingsLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelServerSettings).FirstOrDefault();
				Settings.Default.labelVisitType = texts.Text.Where(t => t.Key == "thirdPartyVisitTypeText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelVisitType).FirstOrDefault();
				Settings.Default.labelLoggingSettings = texts.Text.Where(t => t.Key == "thirdPartyConfigurationLoggingSettingsLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelLoggingSettings).FirstOrDefault();
				Settings.Default.labelDebug = texts.Text.Where(t => t.Key == "thirdPartyConfigurationDebugLoggingLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelDebug).FirstOrDefault();
				// labelLogFile takes the text of the logfile location key.
				Settings.Default.labelLogFile = texts.Text.Where(t => t.Key == "thirdPartyConfigurationLogfileLocationLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.labelLogFile).FirstOrDefault();
				// The identification header values also come from the server's text list. Because
				// of DefaultIfEmpty, they change only when the server sends these keys.
				Settings.Default.IdentificationHttpHeader = texts.Text.Where(t => t.Key == "thirdPartyIdentificationHttpHeader").Select(t => t.Value).DefaultIfEmpty(Settings.Default.IdentificationHttpHeader).FirstOrDefault();
				// The setting and key names match except for the thirdParty prefix on the key.
				Settings.Default.IdentificationHttpHeaderPrileVelOutlookPlugin = texts.Text.Where(t => t.Key == "thirdPartyIdentificationHttpHeaderPrileVelOutlookPlugin").Select(t => t.Value).DefaultIfEmpty(Settings.Default.IdentificationHttpHeaderPrileVelOutlookPlugin).FirstOrDefault();

				// Caption and label of ContactListPopUp, where the user picks among several
				// contacts for one address. The tests find that popup by its type, not by this
				// caption.
				Settings.Default.contactListPopUpCaption = texts.Text.Where(t => t.Key == "contactListPopUpCaption").Select(t => t.Value).DefaultIfEmpty(Settings.Default.contactListPopUpCaption).FirstOrDefault();
				Settings.Default.contactListPopUpLabel = texts.Text.Where(t => t.Key == "contactListPopUpLabel").Select(t => t.Value).DefaultIfEmpty(Settings.Default.contactListPopUpLabel).FirstOrDefault();

				// Exchange connection errors have their own message and title, apart from the
				// server connection texts above.
				Settings.Default.exchangeConnectionError = texts.Text.Where(t => t.Key == "exchangeConnectionError").Select(t => t.Value).DefaultIfEmpty(Settings.Default.exchangeConnectionError).FirstOrDefault();
				Settings.Default.exchangeConnectionErrorTitle = texts.Text.Where(t => t.Key == "exchangeConnectionErrorTitle").Select(t => t.Value).DefaultIfEmpty(Settings.Default.exchangeConnectionErrorTitle).FirstOrDefault();

				// The rule set failure text comes in three keys, two lines and a solution text.
				// Each falls back on its own, so a list holding only Line1 mixes one server line
				// with the other two built-in texts.
				Settings.Default.thirdPartyRuleSetValidationFailureTextLine1 = texts.Text.Where(t => t.Key == "thirdPartyRuleSetValidationFailureTextLine1").Select(t => t.Value).DefaultIfEmpty(Settings.Default.thirdPartyRuleSetValidationFailureTextLine1).FirstOrDefault();
				Settings.Default.thirdPartyRuleSetValidationFailureTextLine2 = texts.Text.Where(t => t.Key == "thirdPartyRuleSetValidationFailureTextLine2").Select(t => t.Value).DefaultIfEmpty(Settings.Default.thirdPartyRuleSetValidationFailureTextLine2).FirstOrDefault();
				Settings.Default.thirdPartyRuleSetValidationFailureSolutionText = texts.Text.Where(t => t.Key == "thirdPartyRuleSetValidationFailureSolutionText").Select(t => t.Value).DefaultIfEmpty(Settings.Default.thirdPartyRuleSetValidationFailureSolutionText).FirstOrDefault();
				// continueAnyway and reloadDisabledPlugin use keys with the same names as the
				// settings.
				Settings.Default.continueAnyway = texts.Text.Where(t => t.Key == "continueAnyway").Select(t => t.Value).DefaultIfEmpty(Settings.Default.continueAnyway).FirstOrDefault();
				Settings.Default.reloadDisabledPlugin = texts.Text.Where(t => t.Key == "reloadDisabledPlugin").Select(t => t.Value).DefaultIfEmpty(Settings.Default.reloadDisabledPlugin).FirstOrDefault();
				// localContactConflict and its solution text are looked up separately, so the
				// server can translate one without the other.
				Settings.Default.localContactConflict = texts.Text.Where(t => t.Key == "localContactConflict").Select(t => t.Value).DefaultIfEmpty(Settings.Default.localContactConflict).FirstOrDefault();
				Settings.Default.localContactConflictSolution = texts.Text.Where(t => t.Key == "localContactConflictSolution").Select(t => t.Value).DefaultIfEmpty(Settings.Default.localContactConflictSolution).FirstOrDefault();
				// The visitor form tests compare dialog captions against Settings.Default.warning,
				// so they match whatever this line stored.
				Settings.Default.warning = texts.Text.Where(t => t.Key == "warning").Select(t => t.Value).DefaultIfEmpty(Settings.Default.warning).FirstOrDefault();

				// This is reached only after every assignment has run. If a lookup throws part way
				// through, the new values exist only in memory and are not persisted by this
				// method. For example, with a server list that lacks "okButtonText", buttonApply
				// keeps its previous value and is saved with it.
				Settings.Default.Save();
			}
		}
	}
}
