/*
 * Rewrites the inline metadata tokens of IL instructions so they can be used with a DynamicILInfo.
 * Each visit method takes the instruction's token, or the literal string for ldstr, and obtains a
 * token for the dynamic scope, mostly through TranslateToken. It then writes the new token with
 * Enscript at the operand position right after the opcode. DynamicMethodHolder wraps a
 * DynamicMethod. The cache maps a type and token pair to a Value holding a type and a holder. The
 * enums list metadata token kinds, signature element types and calling-convention flags.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;

namespace ab
{
internal partial class DynamicMethodFactory
{
/// <summary>
/// Keyed by key, which pairs a type with a token. Struct equality compares both fields, so the same
/// token number under two types gives two separate entries.
/// </summary>
private static Dictionary<DynamicMethodFactory.key, DynamicMethodFactory.Value> abstractTypes;
public static int count1;
public static int count2;
public static int count3;
public static int count4;
private static byte[] tArrayTest;
public static StreamWriter stw;
public static bool isBreink;
public DynamicMethodFactory()
{
}
/// <summary>
/// Holds the DynamicILInfo that new tokens are issued for, plus the method and generic type passed
/// to TranslateToken. Each visit reads these fields, so they must be set before visiting starts.
/// </summary>
private class TokenTranslator : ILInstructionVisitor {
System.Reflection.Emit.DynamicILInfo dynamicILInfo;
byte[] code;
MethodBase methodAbstract;
Type genericTypeAbstract;
public override void VisitInlineMethodInstruction(InlineMethodInstruction inlineMethodInstruction)
{
    RuntimeMethodHandle methodHandle = inlineMethodInstruction.Method.MethodHandle;
    int num = inlineMethodInstruction.Token;
    DynamicILInfo dynamicILInfo = this.dynamicILInfo;
    MethodBase methodAbstract = this.methodAbstract;
    Type genericTypeAbstract = this.genericTypeAbstract;
    int num2 = DynamicMethodFactory.TranslateToken(num, dynamicILInfo, methodAbstract, genericTypeAbstract);
    int val = num2;
    // The operand starts right after the opcode. For example, a call at offset 10 has a 1-byte
    // opcode, so the token goes at 11. An ldftn at offset 10 has a 2-byte opcode, so it goes at
    // 12.
    int num3 = inlineMethodInstruction.Offset + inlineMethodInstruction.OpCode.Size;
    base.Enscript(val, num3);
}
public override void VisitInlineFieldInstruction(InlineFieldInstruction inlineFieldInstruction)
{
    int num = inlineFieldInstruction.Token;
    DynamicILInfo dynamicILInfo;
    dynamicILInfo = this.dynamicILInfo;
    MethodBase methodAbstract = this.methodAbstract;
    int num2 = DynamicMethodFactory.TranslateToken(num, dynamicILInfo, methodAbstract, this.genericTypeAbstract);
    int val = num2;
    int offset = inlineFieldInstruction.Offset;
    int size = inlineFieldInstruction.OpCode.Size;
    int val2 = offset + size;
    base.Enscript(val, val2);
}
public override void VisitInlineStringInstruction(InlineStringInstruction inlineStringInstruction)
{
    // String literals skip TranslateToken: the string itself is registered with the DynamicILInfo,
    // which returns a string token scoped to it.
    int num = this.dynamicILInfo.GetTokenFor(inlineStringInstruction.String);
    int size = inlineStringInstruction.OpCode.Size;
    int val = inlineStringInstruction.Offset + size;
    base.Enscript(num, val);
}
public override void VisitInlineTypeInstruction(InlineTypeInstruction inlineTypeInstruction)
{
    int num = inlineTypeInstruction.Token;
    MethodBase methodAbstract = this.methodAbstract;
    Type genericTypeAbstract = this.genericTypeAbstract;
    DynamicILInfo dynamicILInfo;
    dynamicILInfo = this.dynamicILInfo;
    int num2 = DynamicMethodFactory.TranslateToken(num, dynamicILInfo, methodAbstract, genericTypeAbstract);
    int val = num2;
    int offset = inlineTypeInstruction.Offset;
    OpCode opCode = inlineTypeInstruction.OpCode;
    int val2 = offset + opCode.Size;
    base.Enscript(val, val2);
}
public override void VisitInlineTokInstruction(InlineTokInstruction inlineTokInstruction)
{
    object member = inlineTokInstruction.Member;
    int val;
    int num2 = inlineTokInstruction.Token;
    DynamicILInfo dynamicILInfo = this.dynamicILInfo;
    // The ldtoken operand can name a type, a method or a field, and all three go through the same
    // TranslateToken call.
    val = DynamicMethodFactory.TranslateToken(num2, dynamicILInfo, this.methodAbstract, this.genericTypeAbstract);
    int val2 = inlineTokInstruction.Offset + inlineTokInstruction.OpCode.Size;
    base.Enscript(val, val2);
}
}
public class DynamicMethodHolder {
public DynamicMethod saveInstruction;
/// <summary>
/// The DynamicMethod is associated with module m. A true skipVisibility lets its IL reach members
/// that are not otherwise visible to it.
/// </summary>
public DynamicMethodHolder(string name, Type returnType, Type[] parameterTypes, Module m, bool skipVisibility)
{
    DynamicMethodFactory.DynamicMethodHolder TempParameter = this;
    DynamicMethod TempParameter2 = new DynamicMethod(name, returnType, parameterTypes, m, skipVisibility);
    TempParameter.saveInstruction = TempParameter2;
}
}
private struct Value {
    public Type type;
    public DynamicMethodFactory.DynamicMethodHolder holder;
}
public struct key {
    public Type type;
    public int token;
}
/// <summary>
/// Token kinds by their top-byte value; for example, TypeDef 33554432 is 0x02000000. So the kind of
/// a token is token &amp; 0xFF000000 and the row is the low three bytes.
/// </summary>
public enum codeType : int {
    Module = 0, TypeRef = 16777216, TypeDef = 33554432, FieldDef = 67108864, MethodDef = 100663296, 
    ParamDef = 134217728, InterfaceImpl = 150994944, MemberRef = 167772160, CustomAttribute = 201326592, Permission = 234881024, 
    Signature = 285212672, Event = 335544320, Property = 385875968, MethodImpl = 419430400, ModuleRef = 436207616, 
    TypeSpec = 452984832, Assembly = 536870912, AssemblyRef = 587202560, File = 637534208, ExportedType = 654311424, 
    ManifestResource = 671088640, GenericParam = 704643072, MethodSpec = 721420288, GenericParamConstraint = 738197504, String = 1879048192, 
    Name = 1895825408, BaseType = 1912602624
}
/// <summary>
/// Element type codes used in signature blobs.
/// </summary>
public enum elementType : int {
    End = 0, Void = 1, Boolean = 2, Char = 3, I1 = 4, U1 = 5, I2 = 6, U2 = 7, I4 = 8, U4 = 9,
    I8 = 10, U8 = 11, R4 = 12, R8 = 13, String = 14, Ptr = 15, ByRef = 16, ValueType = 17, Class = 18, Var = 19,
    Array = 20, GenericInst = 21, TypedByRef = 22, I = 24, U = 25, FnPtr = 27, Object = 28, SzArray = 29, MVar = 30, CModReqd = 31,
    CModOpt = 32, Internal = 33, Max = 34, Modifier = 64, Sentinel = 65, Pinned = 69
}
/// <summary>
/// Calling-convention codes. The low four bits (Mask 15) hold the kind, such as Field 6 or LocalSig
/// 7. HasThis 32, ExplicitThis 64 and Generic 16 are flags combined with the kind.
/// </summary>
public enum operationCode : int {
    Default = 0, VarArg = 5, Field = 6, LocalSig = 7, Property = 8, 
    Unmanaged = 9, GenericInst = 10, NativeVarArg = 11, Max = 12, Mask = 15, 
    HasThis = 32, ExplicitThis = 64, Generic = 16
}
}
}
