/*
 * Supplies MessagePack formatters for the document collection model, its document and line models,
 * and the short-keyed dictionaries that hold them. GetFormatter<T> returns a formatter that is
 * cached per type and built once by the helper from a type-to-index table. For types outside that
 * table it returns null, which tells a calling resolver to look elsewhere. Each model formatter
 * writes its object as a fixed-length array whose positions stand for fields, with nil
 * placeholders at unused positions. The readers walk the array by position, assign the positions
 * they know and skip the rest, wrapping the walk in DepthStep and Depth-- so that nesting depth is
 * tracked.
 */
namespace MessagePack
{
    using System;

    /// <summary>
    /// Answers for the 11 types in the helper's table and returns null for any other type.
    /// </summary>
    internal class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
    {
        /// <summary>
        /// One shared, stateless instance; callers hand this to options or to a composite resolver
        /// rather than constructing their own.
        /// </summary>
        public static readonly global::MessagePack.IFormatterResolver Instance = new GeneratedMessagePackResolver();
        
        /// <summary>
        /// With no access modifier the constructor is private, so Instance is the only object of
        /// this class.
        /// </summary>
        GeneratedMessagePackResolver()
        {
        }

        /// <summary>
        /// This reads a static field of a generic class, so the helper lookup runs once per T and
        /// each later call is just a field read.
        /// </summary>
        public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
        {
            return FormatterCache<T>.Formatter;
        }
        
        /// <summary>
        /// Each closed type, such as FormatterCache&lt;DocumentMPModel&gt;, has its own static
        /// field and static constructor. The runtime runs that constructor once, before first use,
        /// even under concurrent calls.
        /// </summary>
        private static class FormatterCache<T>
        {
            internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;

            static FormatterCache()
            {
                // Passes the runtime type of T to the helper, which returns a new formatter object
                // or null.
                var f = GeneratedMessagePackResolverGetFormatterHelper.GetFormatter(typeof(T));
                // When the helper returns null, Formatter keeps its default null, and GetFormatter
                // returns null for T from then on.
                if (f != null)
                {
                    // The cast holds because the helper maps each type to a formatter built for
                    // that same type.
                    Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
                }
            }
        }

#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168

        /// <summary>
        /// These nested classes follow the Shared.QR.MessagePack.Models path and give the helper a
        /// way to reach the formatters. Inside this resolver a nested class named Shared hides the
        /// root Shared namespace, so model types are written with global:: to reach the real
        /// namespace.
        /// </summary>
        internal class Shared
        {
            internal class QR
            {
                internal class MessagePack
                {
                    internal class Models
                    {
                        /// <summary>
                        /// Writes the collection as a 12-element array. Positions 0 to 5 hold the
                        /// value dictionaries by value type, 6 to 9 are nil, 10 holds Documents and
                        /// 11 holds DocumentLines.
                        /// </summary>
                        internal sealed class DocumentCollectionMPModelFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Shared.QR.MessagePack.Models.DocumentCollectionMPModel>, global::MessagePack.Formatters.IMessagePackFormatter
                        {

                            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::Shared.QR.MessagePack.Models.DocumentCollectionMPModel value, global::MessagePack.MessagePackSerializerOptions options)
                            {
                                // A null collection becomes a single nil value, which Deserialize
                                // turns back into null.
                                if (value == null)
                                {
                                    writer.WriteNil();
                                    return;
                                }

                                // The dictionary formatters come from the resolver in options, so
                                // how a Guid or DateTime inside them is written depends on that
                                // resolver's order.
                                var formatterResolver = options.Resolver;
                                // The header count must match the values written after it: 6
                                // dictionaries, 4 nils and 2 more dictionaries make 12.
                                writer.WriteArrayHeader(12);
                                // GetFormatterWithVerify throws when the resolver has no formatter
                                // for the type, instead of returning null.
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::System.Guid>>().Serialize(ref writer, value.Guids, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, int>>().Serialize(ref writer, value.Ints, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, string>>().Serialize(ref writer, value.Strings, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::System.DateOnly>>().Serialize(ref writer, value.Dates, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::System.DateTime>>().Serialize(ref writer, value.DateTimes, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, double>>().Serialize(ref writer, value.Doubles, options);
                                // The nil placeholders keep Documents at position 10 and
                                // DocumentLines at 11; Deserialize has no case for positions 6 to
                                // 9 and skips them.
                                writer.WriteNil();
                                writer.WriteNil();
                                writer.WriteNil();
                                writer.WriteNil();
                                // Write order must match the case numbers in Deserialize; moving a
                                // line here shifts every later field to a different position.
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::Shared.QR.MessagePack.Models.DocumentMPModel>>().Serialize(ref writer, value.Documents, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::Shared.QR.MessagePack.Models.DocumentLineMPModel>>().Serialize(ref writer, value.DocumentLines, options);
                            }

                            /// <summary>
                            /// Reads by position rather than by name, so the object is rebuilt
                            /// correctly only when writer and reader agree on every index.
                            /// </summary>
                            public global::Shared.QR.MessagePack.Models.DocumentCollectionMPModel Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                            {
                                // Consumes a nil and returns null, mirroring the null branch in
                                // Serialize.
                                if (reader.TryReadNil())
                                {
                                    return null;
                                }

                                // DepthStep raises the reader's depth and throws when the depth
                                // passes the limit in the security options; the Depth-- before the
                                // return undoes it.
                                options.Security.DepthStep(ref reader);
                                var formatterResolver = options.Resolver;
                                // The count comes from the data, not from the constant 12. A
                                // shorter array leaves later properties at their constructor
                                // values, and extra positions fall to the skip branch.
                                var length = reader.ReadArrayHeader();
                                // Properties are assigned one by one into this new object, so the
                                // model needs a parameterless constructor and settable properties.
                                var ____result = new global::Shared.QR.MessagePack.Models.DocumentCollectionMPModel();

                                for (int i = 0; i < length; i++)
                                {
                                    // Each case reads exactly one value, which keeps the reader in
                                    // step with i.
                                    switch (i)
                                    {
                                        case 0:
                                            ____result.Guids = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::System.Guid>>().Deserialize(ref reader, options);
                                            continue;
                                        case 1:
                                            ____result.Ints = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, int>>().Deserialize(ref reader, options);
                                            continue;
                                        case 2:
                                            ____result.Strings = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, string>>().Deserialize(ref reader, options);
                                            continue;
                                        case 3:
                                            ____result.Dates = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::System.DateOnly>>().Deserialize(ref reader, options);
                                            continue;
                                        case 4:
                                            ____result.DateTimes = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::System.DateTime>>().Deserialize(ref reader, options);
                                            continue;
                                        case 5:
                                            ____result.Doubles = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, double>>().Deserialize(ref reader, options);
                                            continue;
                                        // Cases 10 and 11 match the positions that follow the four
                                        // nil placeholders written by Serialize.
                                        case 10:
                                            ____result.Documents = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::Shared.QR.MessagePack.Models.DocumentMPModel>>().Deserialize(ref reader, options);
                                            continue;
                                        case 11:
                                            ____result.DocumentLines = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<short, global::Shared.QR.MessagePack.Models.DocumentLineMPModel>>().Deserialize(ref reader, options);
                                            continue;
                                        default:
                                            // Skip consumes one whole value, nested contents
                                            // included, so a placeholder or an unknown position
                                            // cannot throw off the next read.
                                            reader.Skip();
                                            continue;
                                    }
                                }

                                // Restores the depth raised by DepthStep, so sibling objects are
                                // measured from the same level.
                                reader.Depth--;
                                return ____result;
                            }
                        }


                        /// <summary>
                        /// Writes a document line as an 18-element array: positions 0 to 12 and 14
                        /// to 17 hold fields, and position 13 is a nil placeholder.
                        /// </summary>
                        internal sealed class DocumentLineMPModelFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Shared.QR.MessagePack.Models.DocumentLineMPModel>, global::MessagePack.Formatters.IMessagePackFormatter
                        {

                            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::Shared.QR.MessagePack.Models.DocumentLineMPModel value, global::MessagePack.MessagePackSerializerOptions options)
                            {
                                if (value == null)
                                {
                                    writer.WriteNil();
                                    return;
                                }

                                var formatterResolver = options.Resolver;
                                // 18 is the 17 fields plus the one placeholder; adding a field
                                // means raising this count and adding a matching case in
                                // Deserialize.
                                writer.WriteArrayHeader(18);
                                // Deserialize reads each plain field with ReadInt16, so every
                                // value written this way must fit in a short.
                                writer.Write(value.Id);
                                writer.Write(value.DocumentId);
                                writer.Write(value.LineNumber);
                                // Nullable fields go through the resolver's Nullable<short>
                                // formatter, which writes nil for null and the number otherwise.
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginDocumentLineId, options);
                                writer.Write(value.ProductId);
                                writer.Write(value.Description);
                                writer.Write(value.ProductReference);
                                writer.Write(value.Quantity);
                                writer.Write(value.UOMId);
                                writer.Write(value.UOMName);
                                writer.Write(value.UOMAbbreviation);
                                // Example: a line with no lot writes nil at position 11, and case
                                // 11 reads it back as null.
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.LotId, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.HandlingUnitId, options);
                                // Position 13 is written as nil and has no case on read; keeping
                                // it here holds LayDate at 14 and the fields after it at 15 to 17.
                                writer.WriteNil();
                                // The date-named fields are carried as Nullable<short> like the
                                // other nullable fields, not as DateOnly or DateTime values.
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.LayDate, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.ProductionDate, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.ExpirationDays, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.BestBeforeDate, options);
                            }

                            /// <summary>
                            /// Uses the same position-driven read as the collection formatter;
                            /// every line field is a number, read either directly or through the
                            /// Nullable&lt;short&gt; formatter.
                            /// </summary>
                            public global::Shared.QR.MessagePack.Models.DocumentLineMPModel Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                            {
                                if (reader.TryReadNil())
                                {
                                    return null;
                                }

                                // Raises the depth again on top of the collection's own step,
                                // because lines are read while the collection formatter is still
                                // inside its array.
                                options.Security.DepthStep(ref reader);
                                var formatterResolver = options.Resolver;
                                // A line array shorter than 18 leaves the trailing fields, such as
                                // BestBeforeDate, at their defaults.
                                var length = reader.ReadArrayHeader();
                                var ____result = new global::Shared.QR.MessagePack.Models.DocumentLineMPModel();

                                for (int i = 0; i < length; i++)
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            // ReadInt16 accepts a MessagePack integer that fits in
                                            // a short and throws for a value outside that range.
                                            ____result.Id = reader.ReadInt16();
                                            continue;
                                        case 1:
                                            ____result.DocumentId = reader.ReadInt16();
                                            continue;
                                        case 2:
                                            ____result.LineNumber = reader.ReadInt16();
                                            continue;
                                        case 3:
                                            // Reads nil as null and a number as that value,
                                            // matching how Serialize wrote OriginDocumentLineId.
                                            ____result.OriginDocumentLineId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 4:
                                            ____result.ProductId = reader.ReadInt16();
                                            continue;
                                        case 5:
                                            ____result.Description = reader.ReadInt16();
                                            continue;
                                        case 6:
                                            ____result.ProductReference = reader.ReadInt16();
                                            continue;
                                        case 7:
                                            ____result.Quantity = reader.ReadInt16();
                                            continue;
                                        case 8:
                                            ____result.UOMId = reader.ReadInt16();
                                            continue;
                                        case 9:
                                            ____result.UOMName = reader.ReadInt16();
                                            continue;
                                        case 10:
                                            ____result.UOMAbbreviation = reader.ReadInt16();
                                            continue;
                                        case 11:
                                            ____result.LotId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 12:
                                            ____result.HandlingUnitId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        // There is no case 13: the placeholder at that position is
                                        // consumed by the default branch.
                                        case 14:
                                            ____result.LayDate = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 15:
                                            ____result.ProductionDate = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 16:
                                            ____result.ExpirationDays = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 17:
                                            ____result.BestBeforeDate = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        default:
                                            // Handles position 13 and any position past 17.
                                            reader.Skip();
                                            continue;
                                    }
                                }

                                // Undoes the DepthStep made at the start of this line.
                                reader.Depth--;
                                return ____result;
                            }
                        }


                        /// <summary>
                        /// Writes a document as a 30-element array with no placeholders. Positions
                        /// 0 to 8 and 18 to 23 are plain numbers, and 9 to 17 and 24 to 29 are
                        /// Nullable&lt;short&gt; values.
                        /// </summary>
                        internal sealed class DocumentMPModelFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Shared.QR.MessagePack.Models.DocumentMPModel>, global::MessagePack.Formatters.IMessagePackFormatter
                        {

                            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::Shared.QR.MessagePack.Models.DocumentMPModel value, global::MessagePack.MessagePackSerializerOptions options)
                            {
                                if (value == null)
                                {
                                    writer.WriteNil();
                                    return;
                                }

                                var formatterResolver = options.Resolver;
                                // 30 equals the number of values written below; a new field needs
                                // this count raised and a matching case added.
                                writer.WriteArrayHeader(30);
                                writer.Write(value.Id);
                                writer.Write(value.DocumentTypeId);
                                writer.Write(value.DocumentTypeCode);
                                writer.Write(value.DocumentTypeDescription);
                                writer.Write(value.SeriesId);
                                writer.Write(value.SeriesCode);
                                writer.Write(value.Number);
                                writer.Write(value.Barcode);
                                writer.Write(value.Date);
                                // From RelatedDocumentId through SupplierName a value may be null,
                                // in which case it is written as nil.
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.RelatedDocumentId, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginLocationId, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginLocationName, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginLocationAddress, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginLocationCity, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginLocationPostalCode, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.OriginLocationCountryName, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.SupplierId, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.SupplierName, options);
                                // The destination fields are written as plain numbers, unlike the
                                // nullable origin fields, so they can never be nil.
                                writer.Write(value.DestinationLocationId);
                                writer.Write(value.DestinationLocationName);
                                writer.Write(value.DestinationLocationAddress);
                                writer.Write(value.DestinationLocationCity);
                                writer.Write(value.DestinationLocationPostalCode);
                                writer.Write(value.DestinationLocationCountryName);
                                // The driver, vehicle and dispatch fields go back to the nullable
                                // form.
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.DriverId, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.DriverName, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.VehicleId, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.VehicleModel, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.VehicleLicensePlate, options);
                                formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Serialize(ref writer, value.DispatchDate, options);
                            }

                            /// <summary>
                            /// Every position from 0 to 29 has a case, so the default branch runs
                            /// only for arrays longer than 30.
                            /// </summary>
                            public global::Shared.QR.MessagePack.Models.DocumentMPModel Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                            {
                                if (reader.TryReadNil())
                                {
                                    return null;
                                }

                                options.Security.DepthStep(ref reader);
                                var formatterResolver = options.Resolver;
                                // Example: a 20-element array fills positions 0 to 19 and leaves
                                // DestinationLocationAddress and every field after it at their
                                // defaults.
                                var length = reader.ReadArrayHeader();
                                var ____result = new global::Shared.QR.MessagePack.Models.DocumentMPModel();

                                for (int i = 0; i < length; i++)
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            ____result.Id = reader.ReadInt16();
                                            continue;
                                        case 1:
                                            ____result.DocumentTypeId = reader.ReadInt16();
                                            continue;
                                        case 2:
                                            ____result.DocumentTypeCode = reader.ReadInt16();
                                            continue;
                                        case 3:
                                            ____result.DocumentTypeDescription = reader.ReadInt16();
                                            continue;
                                        case 4:
                                            ____result.SeriesId = reader.ReadInt16();
                                            continue;
                                        case 5:
                                            ____result.SeriesCode = reader.ReadInt16();
                                            continue;
                                        case 6:
                                            ____result.Number = reader.ReadInt16();
                                            continue;
                                        case 7:
                                            ____result.Barcode = reader.ReadInt16();
                                            continue;
                                        case 8:
                                            ____result.Date = reader.ReadInt16();
                                            continue;
                                        case 9:
                                            ____result.RelatedDocumentId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 10:
                                            ____result.OriginLocationId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 11:
                                            ____result.OriginLocationName = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 12:
                                            ____result.OriginLocationAddress = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 13:
                                            ____result.OriginLocationCity = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 14:
                                            ____result.OriginLocationPostalCode = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 15:
                                            ____result.OriginLocationCountryName = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 16:
                                            ____result.SupplierId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 17:
                                            ____result.SupplierName = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 18:
                                            // Position 18 switches back to ReadInt16; a nil here
                                            // would make the read throw, because ReadInt16 does
                                            // not accept nil.
                                            ____result.DestinationLocationId = reader.ReadInt16();
                                            continue;
                                        case 19:
                                            ____result.DestinationLocationName = reader.ReadInt16();
                                            continue;
                                        case 20:
                                            ____result.DestinationLocationAddress = reader.ReadInt16();
                                            continue;
                                        case 21:
                                            ____result.DestinationLocationCity = reader.ReadInt16();
                                            continue;
                                        case 22:
                                            ____result.DestinationLocationPostalCode = reader.ReadInt16();
                                            continue;
                                        case 23:
                                            ____result.DestinationLocationCountryName = reader.ReadInt16();
                                            continue;
                                        case 24:
                                            ____result.DriverId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 25:
                                            ____result.DriverName = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 26:
                                            ____result.VehicleId = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 27:
                                            ____result.VehicleModel = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 28:
                                            ____result.VehicleLicensePlate = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        case 29:
                                            ____result.DispatchDate = formatterResolver.GetFormatterWithVerify<global::System.Nullable<short>>().Deserialize(ref reader, options);
                                            continue;
                                        default:
                                            // Skips any position beyond 29.
                                            reader.Skip();
                                            continue;
                                    }
                                }

                                // Undoes this object's DepthStep before returning.
                                reader.Depth--;
                                return ____result;
                            }
                        }
                    }
                }
            }
        }

#pragma warning restore 168
#pragma warning restore 414
#pragma warning restore 618
#pragma warning restore 612
    }
    
    internal static class GeneratedMessagePackResolverGetFormatterHelper
    {
        /// <summary>
        /// Filled once in the static constructor and only read after that.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> lookup;

        static GeneratedMessagePackResolverGetFormatterHelper()
        {
            // Capacity 11 matches the 11 entries, indexed 0 to 10; a new type needs an entry here
            // and a case below with the same index.
            lookup = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(11)
            {
                {typeof(global::System.Collections.Generic.Dictionary<short, global::Shared.QR.MessagePack.Models.DocumentLineMPModel>), 0 },
                {typeof(global::System.Collections.Generic.Dictionary<short, global::Shared.QR.MessagePack.Models.DocumentMPModel>), 1 },
                {typeof(global::System.Collections.Generic.Dictionary<short, string>), 2 },
                {typeof(global::System.Collections.Generic.Dictionary<short, global::System.DateOnly>), 3 },
                {typeof(global::System.Collections.Generic.Dictionary<short, global::System.DateTime>), 4 },
                {typeof(global::System.Collections.Generic.Dictionary<short, double>), 5 },
                {typeof(global::System.Collections.Generic.Dictionary<short, global::System.Guid>), 6 },
                {typeof(global::System.Collections.Generic.Dictionary<short, int>), 7 },
                {typeof(global::Shared.QR.MessagePack.Models.DocumentCollectionMPModel), 8 },
                {typeof(global::Shared.QR.MessagePack.Models.DocumentLineMPModel), 9 },
                {typeof(global::Shared.QR.MessagePack.Models.DocumentMPModel), 10 },
            };
        }
        
        /// <summary>
        /// Returns a new object on each call; because the resolver caches per type, each type is
        /// asked for through here only once.
        /// </summary>
        internal static object GetFormatter(global::System.Type t)
        {
            int key;
            // Types outside the table return null before the switch is reached.
            if (!lookup.TryGetValue(t, out key)) return null;

            switch (key)
            {
                // Cases 0 to 7 use the library's DictionaryFormatter for short-keyed dictionaries,
                // which looks up the key and value formatters through the resolver in options.
                case 0: return new global::MessagePack.Formatters.DictionaryFormatter<short, global::Shared.QR.MessagePack.Models.DocumentLineMPModel>();
                case 1: return new global::MessagePack.Formatters.DictionaryFormatter<short, global::Shared.QR.MessagePack.Models.DocumentMPModel>();
                case 2: return new global::MessagePack.Formatters.DictionaryFormatter<short, string>();
                case 3: return new global::MessagePack.Formatters.DictionaryFormatter<short, global::System.DateOnly>();
                case 4: return new global::MessagePack.Formatters.DictionaryFormatter<short, global::System.DateTime>();
                case 5: return new global::MessagePack.Formatters.DictionaryFormatter<short, double>();
                case 6: return new global::MessagePack.Formatters.DictionaryFormatter<short, global::System.Guid>();
                case 7: return new global::MessagePack.Formatters.DictionaryFormatter<short, int>();
                // Cases 8 to 10 return the model formatters nested in the resolver above.
                case 8: return new GeneratedMessagePackResolver.Shared.QR.MessagePack.Models.DocumentCollectionMPModelFormatter();
                case 9: return new GeneratedMessagePackResolver.Shared.QR.MessagePack.Models.DocumentLineMPModelFormatter();
                case 10: return new GeneratedMessagePackResolver.Shared.QR.MessagePack.Models.DocumentMPModelFormatter();
                // Reached only if the table holds an index that has no case here.
                default: return null;
            }
        }
    }
}
