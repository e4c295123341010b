// Stand-in for the CryptoExchange.Net client base: credentials, call results and a console log writer.
using System;
using Microsoft.Extensions.Logging;

namespace CryptoExchange.Net.Authentication
{
	public class ApiCredentials
	{
		public ApiCredentials(string key, string secret)
		{
			Key = key;
			Secret = secret;
		}

		public string Key { get; }
		public string Secret { get; }
	}
}

namespace CryptoExchange.Net.Objects
{
	public class Error
	{
		public Error(int code, string message)
		{
			Code = code;
			Message = message;
		}

		public int Code { get; }
		public string Message { get; }

		public override string ToString()
		{
			return Code + ": " + Message;
		}
	}

	/// <summary>
	/// Holds only data and error, without the HTTP status code and headers that the library's
	/// result also carries.
	/// </summary>
	public class WebCallResult<T>
	{
		public WebCallResult(T data, Error error)
		{
			Data = data;
			Error = error;
		}

		public T Data { get; }
		public Error Error { get; }
		public bool Success => Error == null;
	}
}

namespace CryptoExchange.Net.Logging
{
	public class ConsoleLogger : ILogger
	{
		public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
		{
			Console.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff") + " | " + logLevel + " | " + formatter(state, exception));
		}

		public bool IsEnabled(LogLevel logLevel)
		{
			return true;
		}

		public IDisposable BeginScope<TState>(TState state)
		{
			return null;
		}
	}
}
