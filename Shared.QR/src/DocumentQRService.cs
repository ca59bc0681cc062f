/*
 * Turns a list of documents into a numbered series of QR text parts, and turns a complete series
 * back into documents. SerializeDocuments copies each document into one collection model, packs it
 * with MessagePack under LZ4 block compression, Base64-encodes the bytes and cuts the text into
 * fixed-size parts. DeserializeDocuments rejoins the parts in part-number order, decodes the
 * Base64 and unpacks it with matching compression. The private Brotli helpers compress or expand a
 * byte array in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using Shared.Data.Entities;
using Shared.QR.MessagePack.Models;
using MessagePack;
using MessagePack.Resolvers;

namespace Shared.QR
{
    public class DocumentQRService
    {
        /// <summary>
        /// Serializes a list of documents into a QRCodeSeries object.
        /// </summary>
        /// <param name="documents">The list of documents to serialize.</param>
        /// <returns>A QRCodeSeries object containing the serialized data.</returns>
        public QRCodeSeries SerializeDocuments(List<Document> documents)
        {
            DocumentCollectionMPModel mpCollection = new DocumentCollectionMPModel();

            // Every document goes into the same collection, so the whole list becomes one payload
            // and one QR series.
            foreach (Document document in documents)
            {
                mpCollection.AddDocument(document);
            }

            // Resolvers are tried in order: the native ones write DateTime, Guid and decimal in
            // their binary form, and the contractless resolver handles types without MessagePack
            // attributes.
            var resolver = CompositeResolver.Create(
                NativeDateTimeResolver.Instance,
                NativeGuidResolver.Instance,
                NativeDecimalResolver.Instance,
                TypelessObjectResolver.Instance,
                ContractlessStandardResolver.Instance
            );

            var options = MessagePackSerializerOptions.Standard
                .WithResolver(resolver)
                .WithCompression(MessagePackCompression.Lz4Block); // Compress data


            byte[] serializedData = MessagePackSerializer.Serialize(mpCollection, options);

            // Base64 turns the binary payload into text for the QR strings; each 3 bytes become 4
            // characters.
            string base64FullData = Convert.ToBase64String(serializedData);


            int maxOriginalChars = 690; // Max characters per QR code part

            // Example: 1500 characters give ceil(1500 / 690) = 3 parts, of 690, 690 and 120
            // characters.
            int totalParts = (int)Math.Ceiling((double)base64FullData.Length / maxOriginalChars);

            QRCodeSeries qrSeries = new QRCodeSeries();

            // Because 690 is not a multiple of 4, slices can cut through a Base64 group, so parts
            // only decode after being rejoined.
            for (int i = 0; i < base64FullData.Length; i += maxOriginalChars)
            {
                string dataPart = base64FullData.Substring(i, Math.Min(maxOriginalChars, base64FullData.Length - i));
                // Part numbers start at 1: offset 1380 gives 1380 / 690 + 1 = 3.
                QRCodePart qrCodePart = new QRCodePart(
                    partNumber: (i / maxOriginalChars) + 1,
                    totalParts: totalParts,
                    data: dataPart
                );
                qrSeries.AddPart(qrCodePart);

            }
            return qrSeries;
        }

        public List<Document> DeserializeDocuments(QRCodeSeries qrCodeSeries)
        {
            // GetData throws InvalidOperationException unless the series is complete.
            string base64FullData = qrCodeSeries.GetData();
            byte[] serializedData = Convert.FromBase64String(base64FullData);


            var resolver = CompositeResolver.Create(
                NativeDateTimeResolver.Instance,
                NativeGuidResolver.Instance,
                NativeDecimalResolver.Instance,
                ContractlessStandardResolver.Instance
            );

            var options = MessagePackSerializerOptions.Standard
                .WithResolver(resolver)
                .WithSecurity(MessagePackSecurity.UntrustedData)
                .WithCompression(MessagePackCompression.Lz4Block);



            DocumentCollectionMPModel mpCollection = MessagePackSerializer.Deserialize<DocumentCollectionMPModel>(serializedData, options);
            return mpCollection.GetDocuments();
        }



        private byte[] CompressData(string data)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            return CompressData(bytes);
        }

        private byte[] CompressData(byte[] data)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                // The Brotli stream must be disposed before outputStream is read, because
                // disposing it flushes the last compressed bytes.
                using (BrotliStream brotliStream = new BrotliStream(outputStream, CompressionLevel.SmallestSize))
                {
                    brotliStream.Write(data, 0, data.Length);
                }
                return outputStream.ToArray();
            }
        }

        private byte[] DecompressData(byte[] data)
        {
            using (MemoryStream inputStream = new MemoryStream(data))
            {
                using (MemoryStream outputStream = new MemoryStream())
                {
                    // In decompress mode the stream reads compressed bytes from inputStream, and
                    // CopyTo writes the expanded bytes to outputStream.
                    using (BrotliStream brotliStream = new BrotliStream(inputStream, CompressionMode.Decompress))
                    {
                        brotliStream.CopyTo(outputStream);
                        return outputStream.ToArray();
                    }
                }
            }
        }
    }
}
