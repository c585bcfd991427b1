/*
 * The typed form of ISerializer for T: it reads and writes a T directly instead of an object.
 */
using App.Contracts;
using App.Writers;
using DataRecords;
using DelegateCache;

namespace App.Serialization
{
	internal interface ITypedSerializer<T> : ISerializer
	{ 
		T Read(TypedReaders reader, DataRecord record, ref T value);
		T ReadValue(TypedReaders reader, ref T value);
		void Write(DataWriter writer, T value);
	}
}
