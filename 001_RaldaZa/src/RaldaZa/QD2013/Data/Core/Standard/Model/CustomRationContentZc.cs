/*
 * Serializable subclass of CustomRationContent that adds only a private _generation field.
 */
using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    [Serializable]
    public class CustomRationContentZc : CustomRationContent
    {
        private int _generation;
    }
}
