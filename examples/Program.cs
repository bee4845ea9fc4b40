/*
 * Passes a fixed SOAP envelope through the client filter of each of the two policy assertions,
 * printing the header after each. It then fills an error report with one item, sends it and prints
 * the reply text. Run loads the envelope anew for each filter, so each printed header shows only
 * that filter's changes. The filters run on the envelope in memory, and no service call is made
 * for them.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Safe.Veltario.Common;
using TALRARA.CustomActionModifyAssertion;
using TALRARA.UsernameClientAssertion;

namespace GWM.Examples
{
	/// <summary>
	/// Runs the two policy assertions' filters on a SOAP message, then sends an error report to the
	/// ErrorReportUrl set in the config file.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The header already holds a WS-Addressing Action of "ProcessMessage" and the body names
		/// ProcessRepairOrder, so a filter's rewrite of the action shows in the printed header.
		/// </summary>
		private const string Message =
			"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:wsa=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\">" +
			"<soap:Header><wsa:Action>ProcessMessage</wsa:Action></soap:Header>" +
			"<soap:Body><ProcessRepairOrder /></soap:Body></soap:Envelope>";

		static void Main()
		{
			ClsCustomActionModifyAssertion action = new ClsCustomActionModifyAssertion();
			action.CustomActionModifyAssertion("ProcessRepairOrder");
			// This assertion gives its ClientOutputFilter out as the client input filter.
			Run("CustomActionModifyAssertion", action.CreateClientInputFilter(new FilterCreationContext()));

			ClsUsernameClientAssertion user = new ClsUsernameClientAssertion();
			user.Username = "dealer";
			user.Password = "secret";
			// For this assertion only the client output filter does work; its other Create methods
			// return null.
			Run("UsernameClientAssertion", user.CreateClientOutputFilter(new FilterCreationContext()));

			ASIErrorItem item = new ASIErrorItem();
			item.Code = -5;
			item.Description = "The claim could not be sent.";
			item.Technicaldescription = "System.Net.WebException: The operation has timed out.";
			ASIErrorSubmit submit = new ASIErrorSubmit();
			submit.Acno = "123456";
			submit.Deptcd = "SV";
			submit.Appcd = "GWM";
			// ERRORS is set to a new collection before the item is added.
			submit.ERRORS = new Collection<ASIErrorItem>();
			submit.ERRORS.Add(item);
			submit.Send();
			Console.WriteLine("Error report reply: " + submit.Responsetext);
		}

		private static void Run(string name, SoapFilter filter)
		{
			// A fresh envelope per call keeps the first filter's changes out of the second run.
			SoapEnvelope envelope = new SoapEnvelope();
			envelope.LoadXml(Message);
			filter.ProcessMessage(envelope);
			Console.WriteLine(name + " header:");
			Console.WriteLine(envelope.Header.OuterXml);
		}
	}
}
