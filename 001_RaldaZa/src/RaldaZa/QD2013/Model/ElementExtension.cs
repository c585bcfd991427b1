/*
 * Extension helpers over Element: summing two numeric keys across a sequence, and a calc-state
 * flag kept in a CustomValueElement's custom values under ElementKvpKeys.Calced. LockCalc sets the
 * flag to CALCING and UnLockCalc sets it to CALCED. WaitForCalcStatusToDo polls that flag and runs
 * its action only once it is no longer CALCING, so a LockCalc left without its UnLockCalc keeps
 * waiters from returning. CustomWriteAsXml passes an object and an XmlWriter-based write action to
 * SoftManager.GetIXmlContent and returns the string it produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RaldaZa.QD2013.Model
{
    public static class ElementExtension
    {
        static XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
           {
               Indent=false,
               IndentChars = null,
               NewLineChars = null,
               CloseOutput=true,
           };
        /// <summary>
        /// Sums each element's JE value as a double; an empty sequence gives 0, and SumSl below
        /// does the same for SL.
        /// </summary>
        public static double SumJe(this IEnumerable<Element> items)
        {
            return items.Sum(element => element.ValueAsDouble(ElementKvpKeys.KVP_KEY_JE));
        }
        public static double SumSl(this IEnumerable<Element> items)
        {
            return items.Sum(element => element.ValueAsDouble(ElementKvpKeys.KVP_KEY_SL));
        }
        public static bool IsCalcing(this CustomValueElement element)
        {
            bool calcing = element.GetCustomValue(ElementKvpKeys.Calced) == ElementKvpKeys.CalcState.CALCING;
            return calcing;
        }

        public static void LockCalc(this CustomValueElement element)
        {
            element.SetCustomValue(ElementKvpKeys.Calced,
                ElementKvpKeys.CalcState.CALCING);
        }
        public static void UnLockCalc(this CustomValueElement element)
        {
            element.SetCustomValue(ElementKvpKeys.Calced,
                ElementKvpKeys.CalcState.CALCED);
        }
        /// <summary>
        /// Polls every 10 ms on the calling thread with no timeout, so the caller blocks until
        /// something else moves the flag off CALCING; the action then runs on this same thread.
        /// </summary>
        public static void WaitForCalcStatusToDo(this CustomValueElement element, Action action)
        { 
            bool calcing = element.GetCustomValue(ElementKvpKeys.Calced) == ElementKvpKeys.CalcState.CALCING;
            while (calcing)
            {  
                System.Threading.Thread.Sleep(10);
                calcing = element.GetCustomValue(ElementKvpKeys.Calced) == ElementKvpKeys.CalcState.CALCING;
            }
            action();
        }
        /// <summary>
        /// Elements that are not a CustomValueElement carry no calc flag, so the action runs at
        /// once.
        /// </summary>
        public static void WaitForStatusToDo(this Element element, Action action)
        {
            var customValueElement=element as CustomValueElement;
            if (customValueElement != null)
            {
                customValueElement.WaitForCalcStatusToDo(action);
            }
            else
            {
                action();
            }
        }

        public static string CustomWriteAsXml<T>(T obj, Action<T, XmlWriter> writeAction)
        { 
            return CxxjSystem.Services.SoftManager.GetIXmlContent(writer => writeAction(obj, writer));
        }
    }
}
