/*
 * Holds one message in several locales plus ordered parameters, and renders it for the user. Build
 * picks the text for the first locale the resource manager lists that has an entry, falling back
 * to the dictionary's first entry, then replaces {0}, {1} and so on with each parameter as
 * formatted by ValueString. Parameter models can be built from message parameters or from session
 * panel parameter data.
 */
using DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.Models.Localisation
{
	public class LocalisedMessageModel
	{
		public Dictionary<string, string> Messages { get; set; } = new();
		public List<LocalisedMessageParameterModel> Parameters { get; set; } = new();

		public LocalisedMessageModel()
		{
		}

		public LocalisedMessageModel(LocalisedMessage m)
		{
			// The incoming dictionary is copied, so later changes to this model's Messages do not
			// touch the source message.
			Messages = new Dictionary<string, string>(m.Messages);

			foreach (var param in m.Parameters)
			{
				Parameters.Add(new LocalisedMessageParameterModel(param));
			}
		}

		public string? Build(LocalDate referenceDate, ILocalisationRepository localisationRepository, ILocalResourceManager resourceManager)
		{
			// First() throws on an empty dictionary, so at least one entry is required; which
			// entry counts as first follows the dictionary's enumeration order.
			string? text = Messages.First().Value;

			// Locales are tried in the order GetLocals returns them, and the first match wins.
			foreach (var local in resourceManager.GetLocals())
			{
				if (Messages.TryGetValue(local, out string? messageText))
				{
					text = messageText;
					break;
				}
			}

			if (!string.IsNullOrEmpty(text))
			{
				int index = 0;

				foreach (var param in Parameters)
				{
					// Placeholders are positional: the parameter at list position 0 replaces every
					// {0}, position 1 every {1}; a placeholder with no matching parameter stays in
					// the text.
					string valueToReplace = "{" + index + "}";

					string valueString = param.ValueString(localisationRepository, referenceDate);

					text = text.Replace(valueToReplace, valueString);

					index++;
				}
			}

			return text;
		}
	}

	public class LocalisedMessageParameterModel
	{
		public MessageParameterTypeEnum Type { get; set; }
		public string Value { get; set; } = "";

		public LocalisedMessageParameterModel()
		{
		}

		public LocalisedMessageParameterModel(LocalisedMessageParameter p)
		{
			Type = p.Type;
			Value = p.Value;
		}

		public LocalisedMessageParameterModel(DAL.DO.SessionPanelExData.MessageParameterData p)
		{
			Type = p.Type;
			Value = p.Value;
		}

		public string ValueString(ILocalisationRepository localisationRepository, LocalDate referenceDate)
		{
			// DateTime values are parsed with the general ISO pattern; a date equal to
			// referenceDate shows only the time, any other day shows the time, a space, then the
			// date.
			if (Type == MessageParameterTypeEnum.DateTimeType)
			{
				var parsed = NodaTime.Text.LocalDateTimePattern.GeneralIso.Parse(Value);

				if (parsed.Success)
				{
					var time = parsed.Value.ToString(localisationRepository.Time_Format, null);

					if (parsed.Value.Date == referenceDate)
					{
						return time;
					}

					var date = parsed.Value.ToString(localisationRepository.Date_Format, null);

					return $"{time} {date}";
				}
			}
			else if (Type == MessageParameterTypeEnum.CurrencyType)
			{
				// Parsing uses the current culture's decimal rules, and the number becomes
				// argument 0 of Currency_Format.
				var parsed = decimal.TryParse(Value, out var dv);

				if (parsed)
				{
					return String.Format(localisationRepository.Currency_Format, dv);
				}
			}
			// Any other type, or a value that fails to parse, is returned unchanged.
			return Value;
		}
	}
}
