// Stand-in for the event maintenance module's running of a handler (Welririx.EventMaintenance): the
// handler's code is a formula, evaluated with DynamicExpresso over the values it names; each name
// is an entry of a values argument (a dictionary) or a property of a component argument.
using System;
using System.Collections;
using DynamicExpresso;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.EventMaintenance
{
  public static class HandlerFormula
  {
    /// <summary>
    /// Evaluates the formula over the arguments; its value comes back in answer. An error when a
    /// name is not among the arguments' values or the formula cannot be evaluated.
    /// </summary>
    public static Result Evaluate(string formula, object[] args, out object answer)
    {
      answer = null;
      var interpreter = new Interpreter();
      try
      {
        foreach (string name in interpreter.DetectIdentifiers(formula).UnknownIdentifiers)
        {
          object value;
          if (Find(name, args, out value))
            interpreter.SetVariable(name, value, value == null ? typeof(object) : value.GetType());
        }
        answer = interpreter.Eval(formula);
      }
      catch (Exception e)
      {
        return new Result(null, 1, ResultSeverity.Error, "The formula \"" + formula + "\" cannot be evaluated: " + e.Message);
      }
      return Result.Success;
    }

    static bool Find(string name, object[] args, out object value)
    {
      foreach (object arg in args ?? new object[0])
      {
        var values = arg as IDictionary;
        if (values != null && values.Contains(name))
        {
          value = values[name];
          return true;
        }
        var component = arg as IComponent;
        if (component != null && PropertyPath.Find(component.GetType(), name) != null)
        {
          value = component.GetProperty(name);
          return true;
        }
      }
      value = null;
      return false;
    }
  }
}
