/*
 * Exposes a carrier record as an observable model: each property reads the record and writes
 * through SetProperty, so a change raises a notification and, through the base class, marks the
 * model changed. CarrierTypeCode also raises a notification for CarrierType, and the Country and
 * AddressCountry setters copy the chosen country's id into their private id properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.ValueObjects;

namespace Shared.Common.Models
{
    /// <summary>
    /// Wraps a carrier record; country ids are set only through their country properties.
    /// </summary>
    public sealed class CarrierModel : BaseEntityModel<Carrier, CarrierModel>, IFactory<Carrier, CarrierModel>
    {
        /// <summary>
        /// Satisfies the IFactory contract, so the base class's SyncCollection can build one model
        /// for each carrier record already in a parent's child list.
        /// </summary>
        public static CarrierModel New(Carrier e) { return new CarrierModel(e); }
        /// <summary>
        /// Wraps a new empty Carrier record, so a model for a new carrier already has a record to
        /// write into.
        /// </summary>
        public CarrierModel() : this(new Carrier()) { }
        public CarrierModel(Carrier carrier) : base(carrier) { }

        /// <summary>
        /// Read-only here: the id comes from the record, and nothing on this model changes it.
        /// </summary>
        public Guid? Id => _entity.Id;

        public string? Code
        {
            get => _entity.Code;
            set => SetProperty(_entity.Code, value, _entity, (u, n) => u.Code = n);
        }

        /// <summary>
        /// Only the Country setter reaches this private setter. Its own SetProperty call raises a
        /// second notification, for CountryId, right after the one for Country.
        /// </summary>
        public Guid? CountryId
        {
            get => _entity.CountryId;
            private set => SetProperty(_entity.CountryId, value, _entity, (u, n) => u.CountryId = n);
        }

        public string? VatNumber
        {
            get => _entity.VatNumber;
            set => SetProperty(_entity.VatNumber, value, _entity, (u, n) => u.VatNumber = n);
        }

        public string? Name
        {
            get => _entity.Name;
            set => SetProperty(_entity.Name, value, _entity, (u, n) => u.Name = n);
        }

        public CarrierTypeCode CarrierTypeCode
        {
            get => _entity.CarrierTypeCode;
            set
            {
                // CarrierType is read from the record, so it is raised here as well. It is raised
                // even when the code is unchanged, and the extra notification also marks the model
                // changed.
                SetProperty(_entity.CarrierTypeCode, value, _entity, (u, n) => u.CarrierTypeCode = n);
                OnPropertyChanged(nameof(CarrierType));
            }
        }

        public string? Address
        {
            get => _entity.Address;
            set => SetProperty(_entity.Address, value, _entity, (u, n) => u.Address = n);
        }

        public string? Address2
        {
            get => _entity.Address2;
            set => SetProperty(_entity.Address2, value, _entity, (u, n) => u.Address2 = n);
        }

        public string? City
        {
            get => _entity.City;
            set => SetProperty(_entity.City, value, _entity, (u, n) => u.City = n);
        }

        public string? PostalCode
        {
            get => _entity.PostalCode;
            set => SetProperty(_entity.PostalCode, value, _entity, (u, n) => u.PostalCode = n);
        }

        /// <summary>
        /// Written only by the AddressCountry setter, in the same way CountryId follows Country.
        /// </summary>
        public Guid? AddressCountryId
        {
            get => _entity.AddressCountryId;
            private set => SetProperty(_entity.AddressCountryId, value, _entity, (u, n) => u.AddressCountryId = n);
        }

        public string? Phone
        {
            get => _entity.Phone;
            set => SetProperty(_entity.Phone, value, _entity, (u, n) => u.Phone = n);
        }

        public string? Email
        {
            get => _entity.Email;
            set => SetProperty(_entity.Email, value, _entity, (u, n) => u.Email = n);
        }

        public bool Active
        {
            get => _entity.Active;
            set => SetProperty(_entity.Active, value, _entity, (u, n) => u.Active = n);
        }

        public string? Gln
        {
            get => _entity.Gln;
            set => SetProperty(_entity.Gln, value, _entity, (u, n) => u.Gln = n);
        }

        public Country? Country
        {
            get => _entity.Country;
            // Example: switching from a country with id A to one with id B first stores the new
            // country. The comparison then reads A before the assignment stores B, so CountryId
            // becomes B. Setting an equal country again stops at SetProperty and leaves the id
            // alone, while a null country sets CountryId to null.
            set =>
                    _ = SetProperty(_entity.Country, value, _entity, (u, n) => u.Country = n) &&
                    CountryId != (CountryId = value?.Id);
        }

        public Country? AddressCountry
        {
            get => _entity.AddressCountry;
            // AddressCountryId is kept separate from CountryId, so the address country and the
            // main country can differ.
            set => _ = SetProperty(_entity.AddressCountry, value, _entity, (u, n) => u.AddressCountry = n) &&
                AddressCountryId != (AddressCountryId = value?.Id);
        }

        /// <summary>
        /// Read-only; it updates only through the notification raised by CarrierTypeCode.
        /// </summary>
        public CarrierType CarrierType => _entity.CarrierType;
    }
}
