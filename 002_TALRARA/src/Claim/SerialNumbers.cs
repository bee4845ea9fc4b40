/*
 * Holds one replacement serial number string, stored by Part.AddSerialNums and written by
 * Part.CreatePartsList.
 */
using System;

namespace TALRARA.Claim
{
    class SerialNumbers
    {
        private String _SerialNumber = String.Empty;

        #region Getters/Setters
        internal String SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        #endregion
    }
}
