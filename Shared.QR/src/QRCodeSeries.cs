/*
 * Collects QR code parts, which may arrive in any order, and rebuilds the full text once every
 * part is present. Parts are kept in one internal list, a part number already held is rejected,
 * and completeness is judged against the total declared by the first part added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Shared.QR
{
    public class QRCodeSeries
    {
        private readonly List<QRCodePart> parts = new List<QRCodePart>();

        public bool AddPart(QRCodePart part)
        {
            // Returns false without storing the part when its number is already held, for example
            // when the same code is scanned twice.
            if (parts.Any((p) => p.PartNumber == part.PartNumber))
            {
                return false; // Part already exists
            }

            parts.Add(part);
            return true;
        }

        public bool IsComplete()
        {
            if (parts.Count == 0)
            {
                return false; // No parts to check
            }

            // The expected count comes from the first part added.
            var total = parts.First().TotalParts;

            if (parts.Count == total)
            {
                // Validate that all part numbers are distinct
                var distinctPartCount = parts.Select((p) => p.PartNumber).Distinct().Count();
                return distinctPartCount == total;
            }

            return false;
        }

        public int CountParts()
        {
            return parts.Count;
        }

        public int TotalExpectedParts()
        {
            return parts.Count == 0 ? 0 : parts.First().TotalParts;
        }

        public List<QRCodePart> GetParts()
        {
            // Returns the internal list itself, so changes made through it affect this series.
            return parts;
        }

        public string GetData()
        {
            if (!IsComplete())
            {
                throw new InvalidOperationException("QR code series is not complete.");
            }

            // Reconstruct data from parts
            var orderedParts = parts.OrderBy((p) => p.PartNumber);
            // Ordering by part number makes the scan order irrelevant: parts scanned as 3, 1, 2
            // still join as 1, 2, 3.
            StringBuilder dataBuilder = new StringBuilder();

            foreach (var part in orderedParts)
            {
                dataBuilder.Append(part.Data);
            }

            return dataBuilder.ToString();
        }
    }
}
