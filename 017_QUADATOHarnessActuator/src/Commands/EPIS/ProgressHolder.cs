/*
 * Wraps an optional progress service taken from the IoC container and keeps a step counter for
 * step-based progress. When no service was requested, every service call does nothing.
 */
using System;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class ProgressHolder
	{
		private IProgress _progress;
		private int _currentStep;
		private int _totalSteps;

		public int TotalSteps { get => _totalSteps; set => _totalSteps = value; }
		public int CurrentStep => _currentStep;

		/// <summary>
		/// Without a progress service this reports canceled.
		/// </summary>
		public bool IsCanceled => _progress == null || _progress.IsCancelled;

		public ProgressHolder(bool isProgress)
		{
			if (isProgress)
				_progress = SimpleIoCContainer.GetInstance<IProgressWithMessage>();
		}

		public void UpdateProgress(string progressMessage)
		{
			// Reports the step before incrementing it: with TotalSteps 5 the first call shows 0
			// and the second shows 0.2. The float cast avoids integer division.
			_progress?.DoProgress((float)_currentStep++ / _totalSteps, progressMessage);
		}

		public void UpdateProgress(float progressValue, string progressMessage)
		{
			_progress?.DoProgress(progressValue, progressMessage);
		}

		public void BeginProgress(string progressMessage, bool isCancelable)
		{
			_progress?.BeginProgress(progressMessage, isCancelable);
		}

		public void EndProgress()
		{
			_progress?.EndProgress();
		}

		public float GetProgressValue()
		{
			// Without a service this returns the raw step count, not a fraction.
			return _progress?.GetProgress() ?? _currentStep;
		}

		public void SetCancelable(bool cancelable)
		{
			_progress?.SetCancelable(cancelable);
		}

		public void IncrementCurrentStep(int stepIncrement)
		{
			_currentStep += stepIncrement;
		}
	}
}
