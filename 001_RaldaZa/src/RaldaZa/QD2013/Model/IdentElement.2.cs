/*
 * A serializable Element subclass that adds no members of its own.
 */
using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class IdentElement : Element
    {
    }
}
