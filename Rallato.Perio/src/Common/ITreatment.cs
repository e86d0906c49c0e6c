/*
 * A treatment draws itself onto a System.Drawing Graphics that the caller supplies.
 */
using System.Drawing;

using Rallato.Perio.Common.Perio.Business;

namespace Rallato.Perio.Common;

public interface ITreatment
{
  void Draw(Graphics WinGraphics);
}
