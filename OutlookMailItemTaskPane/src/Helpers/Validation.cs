using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Helpers
{
	internal static class Validation
	{
		/// <summary>
		/// Walks the whole control tree without stopping at the first failure, so every control's
		/// handler runs. Returns true if any control fails.
		/// </summary>
		public static bool HasValidationErrors(IEnumerable<Control> controls)
		{
			bool hasValidationErrors = false;

			foreach (var ctrl in controls)
			{
				if (!IsValid(ctrl))
				{
					hasValidationErrors = true;
				}

				if (ctrl.HasChildren)
				{
					var children = ctrl.Controls.Cast<Control>().ToList();
					if (HasValidationErrors(children))
					{
						hasValidationErrors = true;
					}
				}
			}

			return hasValidationErrors;
		}

		/// <summary>
		/// https://stackoverflow.com/questions/2232696/find-out-if-textbox-has-validating-listeners-c-sharp-winforms
		/// </summary>
		/// <param name="eventSource">The Control to be validated</param>
		/// <returns>true if all bound event handlers return true or if no event handlers are
		/// bound; else false.
		/// Programmer is responsible for making sure event handler has no unwanted side effects.
		/// Try/finally blocks would be risky (may be skipped).
		/// </returns>
		private static bool IsValid(Object eventSource)
		{
			// The search climbs the base types because the event key field sits on whichever base
			// class declares it, not on the derived control type.
			Type eventSourceType = eventSource.GetType();
			//Inheritance loop: iterate to base-classes in search of all Filed-blocks for eventAdd/Remove-type-events.
			//reading an event from within a class will only expose the
			//Backing field if it's actually declared in the current class...
			do
			{
				IEnumerable<FieldInfo> searchResults = eventSourceType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Instance)
					.Where(x => x.Name == ValidatingEventFieldName);


				foreach (FieldInfo field in searchResults)
				{
					//http://stackoverflow.com/questions/91778/how-to-remove-event-handler-from-a-control
					//The EventHandlerList is accessed through a non-public property...
					PropertyInfo propertyInfo = eventSource.GetType().GetProperty(EventsPropertyName,
						BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

					//These 2 lines basically replicate what we see in IL ...
					var eventHandlers = (EventHandlerList)propertyInfo.GetValue(eventSource, null);
					// The field's value is the key under which the handler list stores the
					// Validating delegate.
					var validatingHandler = eventHandlers[field.GetValue(eventSource)];
					if (null != validatingHandler)
					{
						var invocationList = validatingHandler.GetInvocationList();
						foreach (Delegate handler in invocationList)
						{
							var cancelEvArgs = new System.ComponentModel.CancelEventArgs() { Cancel = false };
							object[] handlerMethodArgs = { eventSource, cancelEvArgs };
							// The handler is called directly with a fresh CancelEventArgs. Its
							// side effects happen even though no real validation event is raised.
							handler.DynamicInvoke(handlerMethodArgs);
							if (cancelEvArgs.Cancel)
							{
								return false;
							}
							// Only the first handler in the invocation list runs. Any later
							// handlers are never called.
							return true; // only one eventhandler...
						}//end foreach delegate handler bound to the event
					}
				}
				eventSourceType = eventSourceType.BaseType;
			} while (eventSourceType != null);

			// A control with no Validating handler on any base type counts as valid.
			return true;//no eventhandlers found
		}

		/// <summary>
		/// Unfortunalety no Type Class/struct... to use with typeof() can't get' private declaration, only delegate type for binding availible
		/// So name of the field holding event: cancelEventArgs... could break ...
		/// </summary>
		private static readonly string ValidatingEventFieldName = "EventValidating";

		/// <summary>
		/// Name of the non-public property holding the control's event handler list.
		/// </summary>
		private static readonly string EventsPropertyName = "Events";

	}
}
