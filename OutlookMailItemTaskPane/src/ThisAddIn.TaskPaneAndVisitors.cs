/*
 * Decides, on each tick of the event timer, whether the current inspector's appointment should
 * get, keep or lose a task pane, and keeps the visitor list behind that decision. EventTimerOnTick
 * reads the connection state, the recipients and the visit stored on the appointment. It calls
 * UpdateVisitorsList or its own recipient scan, which classify recipients through IsOutsideVisitor
 * and add them through AddToVisitorsList. That method shows placeholders at once, then fills them
 * from a background lookup posted back to the UI thread, sharing a per-email cache.
 * FillDictionaries stores the result per inspector and per GlobalAppointmentID, and small settings
 * helpers handle password encryption and the configuration prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using OutlookMailItemTaskPane;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Views;
using OutlookMailItemTaskPane.Wrappers;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;
using Task = System.Threading.Tasks.Task;
using XmlHelper = OutlookMailItemTaskPane.Helpers.XmlHelper;

namespace OutlookMailItemTaskPane
{
	public sealed partial class ThisAddIn
	{
		/// <summary>
		/// Several paths set _eventTimerWrapper.ShouldTimerStart back to true: the connected paths,
		/// both early returns in the visit checks, and the COMException handler. The offline branch
		/// and the general exception handler leave it false.
		/// </summary>
		private void EventTimerOnTick(object sender, EventArgs eventArgs)
		{
			if (log.IsDebugEnabled) log.Debug(MethodBase.GetCurrentMethod().Name + "()");

			try
			{
				// The timer is stopped and the flag cleared before any work, so the tick ends with
				// the flag false unless a later path sets it again.
				_eventTimerWrapper.Timer.Stop();
				_eventTimerWrapper.ShouldTimerStart = false;

				// A pane whose Window is the current inspector means a pane was already created
				// for it on an earlier tick.
				CustomTaskPaneCollection taskPanes = Globals.ThisAddIn.CustomTaskPanes;

				// Find previously created task panes.
				CustomTaskPane taskPane =
					taskPanes.FirstOrDefault(x => x.Window == _currentInspector);

				// Offline and not waiting for a reload, no service calls are made. A missing pane
				// gets a wrapper, shown from whatever visitors are already listed, and an existing
				// pane only refreshes its button.
				if (!ApplicationSettings.Settings.ConnectionAvailable && !Globals.ThisAddIn.RequiresReload)
				{
					if (taskPane == null)
					{
						try
						{
							_inspectorWrapper = new InspectorWrapper(_currentInspector, _appointmentItem, _host);
							// Dictionary.Add throws if this inspector already has a wrapper; the
							// inner catch logs it and SetPluginVisible is then skipped.
							_inspectorWrappers.Add(_currentInspector, _inspectorWrapper);

							if (log.IsDebugEnabled) log.Debug($"Call SetPluginVisible({_visitorsList.Count > 0})");
							SetPluginVisible(_visitorsList.Count > 0);
						}
						catch (Exception e)
						{
							log.Error(e.Message, e);
						}
					}
					else
					{
						((TaskPaneControl)taskPane.Control).UpdateButton();
					}
					return;
				}

				// When no appointment is open, only the flag is restored and nothing is recorded.
				if (_appointmentItem != null)
				{
					if (log.IsDebugEnabled) log.Debug("Global appointmentitem ID: " + _appointmentItem.GlobalAppointmentID);
					if (log.IsDebugEnabled) log.Debug("list of attendees: " + _appointmentItem.RequiredAttendees);
					if (log.IsDebugEnabled) log.Debug($"taskPane currenlty visible? {taskPane != null}");

					// With no pane yet, the list is rebuilt and a pane is created only if at least
					// one visitor was added and UpdateVisitorsList reported an outside one.
					// Placeholders are added synchronously, so Count is already non-zero before
					// the background lookups finish.
					if (taskPane == null)
					{
						_visitorsList.Clear();
						UpdateVisitorsList(out bool outsideVisitor);
						if (_visitorsList.Count > 0 && outsideVisitor)
						{
							// Plugin might have been invisible because of the double tap in Outlook calendar
							// problem.  But now user might have added an outside visitor which should result in
							// plugin becoming visbile...
							if (log.IsDebugEnabled) log.Debug("creating new InspectorWrapper: " + _appointmentItem.RequiredAttendees + " " + _host?.Email);
							_inspectorWrapper = new InspectorWrapper(_currentInspector, _appointmentItem, _host);
							// Removing first lets a stale wrapper for the same inspector be
							// replaced without Add throwing.
							if (_inspectorWrappers.ContainsKey(_currentInspector))
							{
								_inspectorWrappers.Remove(_currentInspector);
							}
							_inspectorWrappers.Add(_currentInspector, _inspectorWrapper);

							if (log.IsDebugEnabled) log.Debug($"Call SetPluginVisible({true})");
							SetPluginVisible(true);
						}
					}
					else
					{
						// The visit is read from the serialized VISIT user property; if the
						// service returns a visit for that id, it replaces the local copy,
						// otherwise the local one is used.
						Visit visit = XmlHelper.Deserialize<Visit>(_appointmentItem.UserProperties[ApplicationSettings.VISIT]?.Value);
						visit = PrileVelRestClient.Instance.GetVisit(visit?.Id?.ToString()) ?? visit;
						if (visit != null)
						{
							if (log.IsDebugEnabled) log.Debug("Visit found... (Status: " + Enum.GetName(typeof(VisitStatus), visit.Status) + ")");

							// A non-editable visit ends the tick after the dialog, skipping the
							// hide check and FillDictionaries.
							if (!visit.Editable)
							{
								HandleExistingVisitors(visit, _appointmentItem);

								DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to make changes to a visit that is passed (visitId: {visit.Id})",
									Properties.Settings.Default.changesToPassedVisit + "\n" + Properties.Settings.Default.pleaseContact);

								_eventTimerWrapper.ShouldTimerStart = true;
								return;
							}

							if (visit.Status == VisitStatus.IN_PROGRESS)
							{
								// SelectMany pairs every visit visitor with every listed visitor
								// and keeps listed ones whose id matches a visit visitor not in
								// EXPECTED status. Example: visit holds A (EXPECTED) and B
								// (another status), list holds A and B, result is [B].
								List<Visitor> visitors = visit.Visitors.VisitorList
									.SelectMany(visitVisitor => _visitorsList, (visitVisitor, visitor) => new
									{
										visitVisitor,
										visitor
									}).Where(pair => pair.visitVisitor.Status != VisitorStatus.EXPECTED && pair.visitVisitor.Id == pair.visitor.Id).Select(pair => pair.visitor).ToList();

								Recipients recipients = _appointmentItem.Recipients;
								var outlookVisitors = new List<Visitor>();

								// Builds the visitors currently on the invite: addresses in the
								// organizer's domain are skipped, unknown ones become bare Visitor
								// objects, and known ones get their company loaded.
								foreach (Recipient item in recipients)
								{
									string email = OutlookHelper.GetRecipientEmail(item);
									// The organizer domain is looked up for every recipient, and
									// only an address ending in it (from the '@') is skipped.
									string hostDomain = OutlookHelper.GetOrganizerDomain(_appointmentItem);

									if (log.IsDebugEnabled) log.Debug("hostdomain: " + hostDomain);
									if (string.IsNullOrEmpty(email) || email.ToLower().EndsWith(hostDomain.ToLower())) continue;

									Visitors visitorsForEmail = PrileVelRestClient.Instance.GetVisitors(email);

									if (visitorsForEmail != null)
									{
										if (visitorsForEmail.VisitorList.Count == 0)
										{
											// Email not known in prileVel
											outlookVisitors.Add(new Visitor(email));
										}
										else
										{
											foreach (Visitor foundVisitor in visitorsForEmail.VisitorList)
											{
												foundVisitor.GetCompany();
											}
											outlookVisitors.AddRange(visitorsForEmail.VisitorList);
										}
									}
								}
								// Visitors already past EXPECTED that no longer match any
								// recipient under VisitorComparer are the ones being removed from
								// the invite.
								var removedVisitors = visitors.Except(outlookVisitors, new VisitorComparer()).ToList();

								// Trying to remove visitor...
								if (removedVisitors.Count != 0)
								{
									if (DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to to remove visitors (visitId: {visit.Id}).",
										Properties.Settings.Default.removeVisitorNotAllowed + "\n" + Properties.Settings.Default.pleaseContact) == DialogResult.OK)
									{
										// Select is lazy, so each removed visitor's email is added
										// back to Recipients as the loop reaches it. Resolved ones
										// are made required, and every added recipient's COM
										// reference is released.
										foreach (Recipient recipient in removedVisitors.Select(v => recipients.Add(v.Email)))
										{
											recipient?.Resolve();
											if (recipient != null && recipient.Resolved)
											{
												recipient.Type = (int)OlMeetingRecipientType.olRequired;
												recipients.ResolveAll();
											}
											if (recipient != null) Marshal.FinalReleaseComObject(recipient);
										}

										// On the OK path the tick ends here; if the dialog returns
										// anything else, execution falls through to the recipient
										// scan below.
										Marshal.FinalReleaseComObject(recipients);
										_eventTimerWrapper.ShouldTimerStart = true;
										return;
									}
								}
								// Released on the path where nothing was removed; the code below
								// reads _appointmentItem.Recipients afresh.
								Marshal.FinalReleaseComObject(recipients);
							}
						}

						// Decides whether the existing pane should go.
						bool hideTaskPane = false;
						// if Recipients.Count = 1 we know that it does not contain ourselves so we are not participant of appointment...  Plugin should be invisible...
						if (_appointmentItem.Recipients.Count == 1)
						{
							if (log.IsDebugEnabled) log.Debug("Only 1 recipient found...  Hide taskpane.");
							hideTaskPane = true;
						}
						else
						{
							_visitorsList.Clear();

							// Outlook collections are 1-based, so the loop runs from 1 to Count
							// inclusive.
							for (int i = 1; i <= _appointmentItem.Recipients.Count; i++)
							{
								Recipient recipient = _appointmentItem.Recipients[i];
								if (recipient.Type != (int)OlMeetingRecipientType.olRequired && recipient.Type != (int)OlMeetingRecipientType.olOptional)
								{
									continue;
								}

								string recipientEmail = OutlookHelper.GetRecipientEmail(recipient);
								if (string.IsNullOrEmpty(recipientEmail))
								{
									continue;
								}

								bool isOutsideVisitor = IsOutsideVisitor(recipient, recipientEmail);
								if (log.IsDebugEnabled) log.Debug($"'{recipientEmail}' considered as outside visitor? {isOutsideVisitor}");
								// Recipients are only listed while _isPluginButtonVisible is true;
								// otherwise the list stays empty and the pane is hidden below.
								if (isOutsideVisitor && _isPluginButtonVisible && !string.IsNullOrEmpty(recipientEmail))
								{
									AddToVisitorsList(recipientEmail);
								}
							}

							if (_visitorsList.Count == 0)
							{
								if (log.IsDebugEnabled) log.Debug("No visitors found...  Hide taskpane.");
								hideTaskPane = true;
							}
						}

						if (hideTaskPane)
						{
							// The pane, the plugin visibility and the inspector's wrapper are
							// dropped together. Dictionary.Remove does not throw when the key is
							// absent.
							taskPanes.Remove(taskPane);
							if (log.IsDebugEnabled) log.Debug($"Call SetPluginVisible({false})");
							SetPluginVisible(false);

							_inspectorWrappers.Remove(_currentInspector);
						}
					}
					// Reached whether or not a pane existed, but not after either early return
					// inside the visit checks.
					FillDictionaries();
				}

				_eventTimerWrapper.ShouldTimerStart = true;
			}
			catch (COMException ce)
			{
				// handle the com exception
				log.Error(ce.Message, ce);
				// COM errors are only logged and the timer flag restored; other exceptions show a
				// dialog and leave the flag false.
				_eventTimerWrapper.ShouldTimerStart = true;
			}
			catch (Exception e)
			{
				log.Error(e.Message, e);
				string message = string.Format("{0}\r\n{1} {2}",
					Properties.Settings.Default.unexpectedException,
					Properties.Settings.Default.meetingFailed,
					Properties.Settings.Default.messageCopiedToClipboard);
				DialogHandler.ShowPrileVelErrorMessage(message, e);
			}
		}

		/// <summary>
		/// Records the current inspector's appointment and its visitor list (the same list object, so
		/// later lookups see it filled), for ActivationTimerTick and PrileVelForm.
		/// </summary>
		private void FillDictionaries()
		{
			// The indexer overwrites any earlier entry, so repeated ticks keep one entry per
			// inspector. An appointment without a GlobalAppointmentID gets no visitor-list entry.
			_appointmentsByInspector[_currentInspector] = _appointmentItem;
			if (_appointmentItem.GlobalAppointmentID != null)
				_appointmentVisitorList[_appointmentItem.GlobalAppointmentID] = _visitorsList;
		}

		/// <summary>
		/// Fills _visitorsList only when the current user's email equals the organizer's, compared
		/// case-insensitively; otherwise it only logs. outsideVisitor becomes true if any listed
		/// recipient is an outside visitor.
		/// </summary>
		private void UpdateVisitorsList(out bool outsideVisitor)
		{
			if (log.IsDebugEnabled) log.Debug(MethodBase.GetCurrentMethod().Name + "()");
			outsideVisitor = false;

			// The organizer address read here is only logged.
			string meetingOrganizer = _appointmentItem.GetOrganizer()?.Address;
			if (log.IsDebugEnabled) log.Debug("Appointment organizer: " + meetingOrganizer);

			string meetingOrganizerEmailAddress = OutlookHelper.GetAppointmentOrganizerEmail(_appointmentItem);

			string appointmentHostDomain = OutlookHelper.GetOrganizerDomain(_appointmentItem);

			if (log.IsDebugEnabled) log.Debug("emailaddress of organizer: " + meetingOrganizerEmailAddress);
			string currentUserEmailAddress = OutlookHelper.GetRecipientEmail(Globals.ThisAddIn.Application.Session.CurrentUser);
			if (log.IsDebugEnabled) log.Debug("emailaddress of current user: " + currentUserEmailAddress);
			int index = currentUserEmailAddress.IndexOf("@", StringComparison.Ordinal);
			string currentUserDomain = currentUserEmailAddress.Substring(index, currentUserEmailAddress.Length - index);

			if (meetingOrganizerEmailAddress.ToLower() == currentUserEmailAddress.ToLower())
			{
				// meeting organizer is same as current user, in other words...  I am hosting this meeting...
				var appointmentItemRecipients = new Dictionary<string, Recipient>();
				for (int i = 1; i <= _appointmentItem.Recipients.Count; i++)
				{
					Recipient recipient = _appointmentItem.Recipients[i];

					if (log.IsDebugEnabled) log.Debug($"recipient: {recipient.Address} => Type: {recipient.Type}");
					// Only required and optional attendees count; other recipient types are
					// skipped.
					if (recipient.Type != (int)OlMeetingRecipientType.olRequired && recipient.Type != (int)OlMeetingRecipientType.olOptional)
					{
						continue;
					}

					string recipientEmail = OutlookHelper.GetRecipientEmail(recipient);
					if (log.IsDebugEnabled) log.Debug("emailaddress of attendee: " + recipientEmail);
					if (string.IsNullOrEmpty(recipientEmail))
					{
						if (log.IsDebugEnabled) log.Debug("Continue... email is null or empty!");
						continue;
					}

					if (currentUserEmailAddress.ToLower() == recipientEmail.ToLower())
					{
						if (log.IsDebugEnabled) log.Debug("Continue... " + recipientEmail + " is equal to emailaddress of current user!");
						continue;
					}

					if (log.IsDebugEnabled) log.Debug("Add " + recipientEmail + " to list of appointmentItemRecipients");
					// Dictionary.Add throws if the same email, same case, appears twice; the
					// exception reaches the caller's handler.
					appointmentItemRecipients.Add(recipientEmail, recipient);
				}

				// now that we have finished adding appointment recipients...
				// find those that are external to the current user and add them as visitors...
				if (appointmentItemRecipients.Any())
				{
					foreach (KeyValuePair<string, Recipient> rcp in appointmentItemRecipients)
					{
						string recipientEmail = rcp.Key;
						Recipient recipient = rcp.Value;

						bool isOutsideVisitor = IsOutsideVisitor(recipient, recipientEmail);
						outsideVisitor |= isOutsideVisitor;
						if (log.IsDebugEnabled) log.Debug($"isOutsideVisitor: {isOutsideVisitor}");

						if (!isOutsideVisitor) continue;
						AddToVisitorsList(recipientEmail);
					}
				}
			}
			else
			{
				if (log.IsDebugEnabled)
				{
					if (currentUserDomain.ToLower() == appointmentHostDomain.ToLower())
					{
						log.Debug("Current user is not the organizer...  Organizer is someone else from same domain, no need for welneTix!");
					}
					else
					{
						log.Debug("Organizer is from outside (other domain), no need for welneTix!");
					}
				}
			}
		}

		/// <summary>
		/// Adds a placeholder Visitor at once so the UI is not held up; a pool thread then looks up
		/// the service's records, which the UI thread swaps in. The cache entry is created before the
		/// lookup, so later calls reuse it even while it is still empty.
		/// </summary>
		private void AddToVisitorsList(string email)
		{
			if (log.IsDebugEnabled) log.Debug(MethodBase.GetCurrentMethod().Name + "(" + email + ")");

			// On a cache hit the cached list is added as it is now. While a lookup is still
			// pending that list is empty, so nothing is added for this email.
			if (_prileVelVisitorList.ContainsKey(email))
			{
				if (log.IsDebugEnabled) log.Debug($"Get (cached) prileVel visitor for email '{email}'");
				if (log.IsDebugEnabled) log.Debug($"Add visitor '{email}' to visitorList...");
				_visitorsList.AddRange(_prileVelVisitorList[email]);
			}
			else
			{
				if (log.IsDebugEnabled) log.Debug($"Check whether visitor with email '{email}' exists in prileVel");

				// The placeholder holds only the email, so the UI can show the visitor before the
				// service answers.
				var visitor = new Visitor(email);
				if (log.IsDebugEnabled) log.Debug($"Add visitor '{email}' to visitorList...");
				_visitorsList.Add(visitor);

				// Creating the empty cache entry here also makes IsOutsideVisitor treat this email
				// as a visitor from now on.
				_prileVelVisitorList.Add(email, new List<Visitor>());

				// The lookup runs in the background; its result is applied on this (the UI) thread,
				// which also reads and clears _visitorsList and the cache.
				SynchronizationContext uiThread = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
				ThreadPool.QueueUserWorkItem(x =>
				{
					Visitors visitorsForEmail = PrileVelRestClient.Instance.GetVisitors(email);
					// Their companies are looked up here too, so that no request holds up the UI thread.
					visitorsForEmail?.VisitorList?.ForEach(foundVisitor => foundVisitor.GetCompany());

					uiThread.Post(y =>
					{
						// When records are found, the cache list is rebuilt. Each record replaces
						// the listed visitor with the same email, compared case-insensitively. If
						// the list was cleared in the meantime, only a warning is logged and the
						// cache stays empty.
						if (visitorsForEmail != null && visitorsForEmail.VisitorList.Count > 0)
						{
							if (log.IsDebugEnabled) log.Debug($"{visitorsForEmail.VisitorList.Count} visitors for email '{email}' found in prileVel!");
							_prileVelVisitorList[email].Clear();

							foreach (Visitor foundVisitor in visitorsForEmail.VisitorList)
							{
								if (log.IsDebugEnabled) log.Debug($"Replace temporary added visitor with email '{foundVisitor.Email}' in visitorList with prileVel visitor {foundVisitor.Id}...");
								Visitor placeholderVisitor = _visitorsList.FirstOrDefault(i => i.Email.ToLower() == foundVisitor.Email.ToLower());
								if (placeholderVisitor != null)
								{
									int index = _visitorsList.IndexOf(placeholderVisitor);
									if (index != -1)
										_visitorsList[index] = foundVisitor;

									_prileVelVisitorList[email].Add(foundVisitor);
								}
								else
								{
									log.Warn($"No visitor found in visitorList with email '{foundVisitor.Email}'???");
								}
							}
						}
						else
						{
							// With no records, the placeholder itself is cached, so later cache
							// hits reuse it.
							if (log.IsDebugEnabled) log.Debug($"No visitor known in prileVel with email '{visitor.Email}'");
							_prileVelVisitorList[email].Add(visitor);
						}
					}, null);
				});
			}
		}

		/// <summary>
		/// A null recipient leaves the email null, which the main overload treats as not a visitor.
		/// </summary>
		private bool IsOutsideVisitor(Recipient recipient)
		{
			string recipientEmail = null;
			if (recipient != null)
			{
				recipientEmail = OutlookHelper.GetRecipientEmail(recipient);
			}
			return IsOutsideVisitor(recipient, recipientEmail);
		}
		/// <summary>
		/// An email already in the cache counts as a visitor without further checks. Otherwise a
		/// null email or the current user's own address is rejected, and RecipientInspector decides
		/// the rest.
		/// </summary>
		private bool IsOutsideVisitor(Recipient recipient, string recipientEmail)
		{
			if (log.IsDebugEnabled) log.Debug(MethodBase.GetCurrentMethod().Name + "(" + recipientEmail + ")");

			bool isVisitor = false;
			if (recipientEmail != null && _prileVelVisitorList.ContainsKey(recipientEmail))
			{
				if (log.IsDebugEnabled) log.Debug(recipientEmail + " was previously already identified as a visitor.");
				isVisitor = true;
			}

			if (!isVisitor)
			{
				string currentUserEmailAddress = OutlookHelper.GetRecipientEmail(Globals.ThisAddIn.Application.Session.CurrentUser);
				if (recipientEmail == null)
				{
					if (log.IsDebugEnabled) log.Debug("No email found for recipient");
					isVisitor = false;
				}
				else if (currentUserEmailAddress.ToLower() == recipientEmail.ToLower())
				{
					if (log.IsDebugEnabled) log.Debug("email of sender found");
					isVisitor = false;
				}
				else
				{
					isVisitor = RecipientInspector.Instance.IsVisitor(recipient);
				}
			}

			if (isVisitor)
			{
				if (log.IsDebugEnabled) log.Debug("Recipient with email '" + recipientEmail + "' is considered to be a visitor.");
			}
			else
			{
				if (log.IsDebugEnabled) log.Debug("Recipient with email '" + recipientEmail + "' is NOT a visitor.");
			}

			return isVisitor;
		}

		/// <summary>
		/// passwordEncrypted stops the stored password being encrypted twice. A blank password
		/// leaves the flag false, so a later call checks again.
		/// </summary>
		private void EncryptPassword()
		{
			// Encrypt Password
			if (!Properties.Settings.Default.passwordEncrypted)
			{
				string password = Properties.Settings.Default.Password;
				if (!string.IsNullOrWhiteSpace(password))
				{
					Properties.Settings.Default.Password = Encryption.Encrypt(password);
					Properties.Settings.Default.passwordEncrypted = true;
					Properties.Settings.Default.Save();
				}
			}
		}

		/// <summary>
		/// All four connection settings must be non-blank; whitespace counts as missing.
		/// </summary>
		private bool IsPluginConnectionConfigured()
		{
			return !string.IsNullOrWhiteSpace(Properties.Settings.Default.Hostname) &&
				   !string.IsNullOrWhiteSpace(Properties.Settings.Default.TCP) &&
				   !string.IsNullOrWhiteSpace(Properties.Settings.Default.Username) &&
				   !string.IsNullOrWhiteSpace(Properties.Settings.Default.Password);
		}

		/// <summary>
		/// Keeps asking while the connection is unconfigured and the user answers Yes, rechecking
		/// after each options dialog. Any other answer, or a complete configuration, ends the loop.
		/// </summary>
		private void CheckOptions()
		{
			while (true)
			{
				if (!IsPluginConnectionConfigured())
				{
					if (DialogHandler.ShowQuestion("prileVel isn't configured yet. Do you want to configure?",
							Properties.Settings.Default.settingsNotSet,
							Properties.Settings.Default.prileVelError)
						== DialogResult.Yes)
					{
						using (var optionsForm = new OptionsForm())
						{
							optionsForm.ShowDialog();
						}
						continue;
					}
				}
				break;
			}
		}
	}
}
