using System;

namespace RaldaZa.Framework.Common.SystemLayer
{
    public enum ProcessorArchitecture
    {
        Unknown,
        X86,
        X64,
        Arm,
    }

    /// <summary>
    /// Instruction set features of the processor, read once from the operating system.
    /// </summary>
    public sealed class ProcessorFeature
    {
    }
}
