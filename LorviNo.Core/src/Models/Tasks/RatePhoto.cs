/*
 * Holds one photo to be rated together with the task, location and agent details shown beside it,
 * plus an edited image and a comment. InfoText builds a header line from a placeholder template,
 * with a fixed layout used when no template is set. An empty header is reported to App Center.
 * Comment changes reach subscribers through OnCommentChanged until Dispose clears them.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;
using SkiaSharp;

namespace LorviNo.Core.Models.Tasks
{
    public class RatePhoto : IDisposable
    {
        private string _comment;
        public long PhotoID { get; set; }
        public string AgentLogin { get; set; }
        public string PhotoUrl { get; set; }
        public string LocationName { get; set; }
        public string LocationAddress { get; set; }

        public long TaskID { get; set; }

        public string CommandTitle { get; set; }
        public string TaskName { get; set; }
        public string AgentFirstName { get; set; }
        public string AgentLastName { get; set; }
        public DateTimeOffset PhotoDate { get; set; }
        public bool ImageChanged { get; set; }
        public SKImage NewImage { get; set; }
        public bool HasError { get; set; }

        public string RateInfoBarFormattingString { get; set; }

        public string InfoText => FormatLabel(RateInfoBarFormattingString);

        /// <summary>
        /// Each recognized placeholder is replaced everywhere it occurs; both date spellings map to
        /// the same values, and unknown placeholders stay in the text.
        /// </summary>
        private string FormatLabel(string input)
        {
            // Check whether the input variable is null, empty or has only whitespace
            if (string.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input))
            {
                // A missing or blank template gives the location name, the login and the local
                // photo time as dd.MM.yyyy HH:mm, separated by commas.
                return $"{LocationName}, {AgentLogin}, {PhotoDate.LocalDateTime:dd.MM.yyyy HH:mm}";
            }

            // Replace placeholders with the corresponding variable content
            var formattedLabelText = input
                .Replace("{date_complited_task}", PhotoDate.LocalDateTime.ToString("dd.MM.yyyy"))
                .Replace("{date_hour_complited_task}", PhotoDate.LocalDateTime.ToString("dd.MM.yyyy HH:mm"))
                .Replace("{date_completed_task}", PhotoDate.LocalDateTime.ToString("dd.MM.yyyy"))
                .Replace("{date_hour_completed_task}", PhotoDate.LocalDateTime.ToString("dd.MM.yyyy HH:mm"))
                .Replace("{command_title}", CommandTitle)
                .Replace("{user_login}", AgentLogin)
                .Replace("{user_first_name}", AgentFirstName)
                .Replace("{user_last_name}", AgentLastName)
                .Replace("{location_name}", LocationName);

            // Checked after substitution: a template of only {location_name} with a null or blank
            // LocationName yields an empty header, because Replace with null removes the
            // placeholder.
            if (string.IsNullOrEmpty(formattedLabelText) || string.IsNullOrWhiteSpace(formattedLabelText))
            {
                var message = new Dictionary<string, string>()
                        {
                            { "date", PhotoDate.LocalDateTime.ToString() },
                            { "command_title", CommandTitle },
                            { "user_login", AgentLogin },
                            { "user_first_name", AgentFirstName },
                            { "user_last_name", AgentLastName },
                            { "location_name", LocationName },
                            { "formatting_string", input } // pass the formatting string
                        };

                // The empty header is reported with the field values and the template as
                // properties and is still returned; nothing is thrown to the caller.
                Crashes.TrackError(new Exception("Rate Photo header empty"), message);
            }

            // Return
            return formattedLabelText;        
        }
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                // Subscribers hear only real changes; assigning the same comment again raises
                // nothing.
                if (_comment != value)
                {
                    _comment = value;
                    OnCommentChanged?.Invoke(_comment);
                }
            }
        }

        public event Action<string> OnCommentChanged;

        /// <summary>
        /// Dispose only drops the event subscribers, so later comment changes notify no one.
        /// </summary>
        public void Dispose()
        {
            OnCommentChanged = null;
        }
    }
}
