/*
 * A contract for a serializer of one Type. It has a name, a settable ushort Id, and member
 * accessors and member types keyed by member name. It reads from TypedReaders and writes to a
 * DataWriter.
 */
using System;
using System.Collections.Generic;
using App.Members;
using App.Writers;
using DataRecords;
using DelegateCache;

namespace App.Contracts
{
	internal interface ISerializer
	{ 
		string Name { get; }
		Type Type { get; }
		ushort Id { get; set; }
		Dictionary<string, MemberAccessor> Members { get; }
		Dictionary<string, Type> MemberTypes { get; }
		/// <summary>
		/// The value is passed by ref, so an implementation can replace the object it reads into.
		/// </summary>
		object ReadObject(TypedReaders reader, DataRecord record, ref object value);
		object ReadObjectValue(TypedReaders reader, ref object value);
		void Initialize();
		void Initialize(string name);
		void Write(DataWriter writer, object value);
		void WriteValue(DataWriter writer, object value);
	}
}
