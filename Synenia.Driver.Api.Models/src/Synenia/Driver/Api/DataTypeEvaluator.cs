/*
 * Picks the model type for an XML file or string by looking for known root-element opening tags.
 * GetFileTypeFromFile reads a short prefix of the file and passes it to GetFileTypeFromContent,
 * which tests the tags in a fixed order and returns the first match. Both return null instead of a
 * type when the input is blank, cannot be read or matches no tag.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.Api.Models.DataRead;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.Reports.Clerks;
using Synenia.Driver.Api.Models.Reports.Diagnostics;
using Synenia.Driver.Api.Models.Reports.PluTransactions;
using Synenia.Driver.Api.Models.Reports.Playlists;
using Synenia.Driver.Api.Models.Reports.Total;
using Synenia.Driver.Api.Models.Reports.TotalItem;
using Synenia.Driver.Api.Models.Reports.TotalPack;

namespace Synenia.Driver.Api
{
    public class DataTypeEvaluator
    {

        /// <summary>
        /// Only the first 1000 characters are checked, so the root tag must start within that
        /// prefix, after any declaration or comments.
        /// </summary>
        private const int PeekLength = 1000;

        public Type GetFileTypeFromFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            try
            {
                var buffer = new char[PeekLength];

                string content;
                using (var stream = File.OpenRead(fileName))
                using (TextReader reader = new StreamReader(stream, Encoding.UTF8))
                {

                    // A single Read call; any slots it leaves unfilled stay '\0' and pass into the
                    // content string, which does not change the Contains checks.
                    reader.Read(buffer, 0, PeekLength);
                }

                content = new string(buffer);
                return GetFileTypeFromContent(content);
            }
            catch (IOException)
            {
                // Only IOException, including file-not-found, maps to null; errors such as
                // UnauthorizedAccessException still propagate.
                return null;
            }
        }
        public Type GetFileTypeFromContent(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            // Ordinal, case-sensitive substring tests checked in this order, so text holding two
            // tags, for example one inside an XML comment, resolves to the earlier one;
            // "<TotalResponse" does not match "<TotalItemResponse".
            if (content.Contains("<DataRead"))
            {
                return typeof (DataRead);
            }
            if (content.Contains("<DataUpdate"))
            {
                return typeof (DataUpdate);
            }
            if (content.Contains("<ClerkTotalReportResponse"))
            {
                return typeof (ClerkTotalReportResponse);
            }
            if (content.Contains("<PlaylistLogReportResponse"))
            {
                return typeof (PlaylistLogReportResponse);
            }
            if (content.Contains("<DiagnosticsResponse"))
            {
                return typeof(DiagnosticsResponse);
            }
            if (content.Contains("<PluTransactionResponse"))
            {
                return typeof(PluTransactionResponse);
            }
            if (content.Contains("<TotalResponse"))
            {
                return typeof(TotalResponse);
            }
            if (content.Contains("<TotalItemResponse"))
            {
                return typeof(TotalItemResponse);
            }
            if (content.Contains("<TotalPackResponse"))
            {
                return typeof(TotalPackResponse);
            }
            
            // No known tag within the checked text gives null.
            return null;
        }
    }
}
