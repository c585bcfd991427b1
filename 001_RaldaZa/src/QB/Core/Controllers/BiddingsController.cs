/*
 * A MEF-exported controller whose constructor, AddTb and AddZb all do nothing.
 */
using System.ComponentModel.Composition;
using QB.Model;

namespace QB.Core.Controllers
{
    [Export]
    public class BiddingsController
    {
        public BiddingsController()
        { }

        public void AddTb()
        { }

        public void AddZb()
        { }
    }
}
