using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpenCvSharp.Extensions;

namespace FactoryDriveRecorder
{
	partial class AdvancedSetting
	{
		#region windows code
		/// <summary>
		/// Builds one trigger radio button per camera slot. They share the indivSetting container,
		/// so checking one unchecks the others there.
		/// </summary>
		private void InitTriggerCamera()
		{
			// 画面初期化
			triggerCamera = new System.Windows.Forms.RadioButton[Constants.MaxCameraNum];
			for (int i = 0; i < triggerCamera.Length; i++)
			{
				this.triggerCamera[i] = new System.Windows.Forms.RadioButton();
				this.triggerCamera[i].Name = "triggerCamera" + i;
				this.triggerCamera[i].TabIndex = i;
				// Labels are one-based: slot 0 is shown as camera 1.
				this.triggerCamera[i].Text = Properties.Resources.InitTriggerCamera_msg1 + (i + 1).ToString();
				this.triggerCamera[i].ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
				this.triggerCamera[i].Font = new System.Drawing.Font("Yu Gothic UI", 10F);
				this.triggerCamera[i].BackColor = System.Drawing.Color.White;
				// triggerCameraLocation needs one {x, y} row per slot, at least MaxCameraNum rows.
				this.triggerCamera[i].Location = new System.Drawing.Point(triggerCameraLocation[i, 0], triggerCameraLocation[i, 1]);
				this.triggerCamera[i].Size = new System.Drawing.Size(90, 20);
				this.triggerCamera[i].Checked = false;
				this.triggerCamera[i].CheckedChanged += new System.EventHandler(this.triggerCamera_CheckedChanged);
				this.indivSetting.Controls.Add(this.triggerCamera[i]);
				// Brought to front so the runtime-created buttons draw above the designer's
				// controls.
				this.triggerCamera[i].BringToFront();
			}
		}

		private void AdvancedSetting_Load(object sender, System.EventArgs e)
		{
			isShowing = true;

			// 一時保存送信側設定
			settingLoad();

			// This iterates a snapshot of the list, and devices with an empty name are not listed.
			foreach (CameraInfo info in connectedDeviceList.ToArray())
			{
				if (info.deviceName.Length != 0) recognizedCameraList.Items.Add(info.deviceName);
			}
			cameraDeviceLoad();
			cameraSelect[0].Checked = true;
			cameraNo.SelectedIndex = 0;
			triggerCamera[0].Checked = true;
			CameraIndividualEnabled(cameraSelect[0].Enabled);
			TriggerIndividualEnabled(triggerCamera[0].Enabled);
			// Preview stays paused while the worker starts. It is resumed in Shown after the first
			// Refresh.
			cameraPreviewRunning = false;
			CameraPreviewWorker.RunWorkerAsync();
			cameraPreviewEnd = true;

			// Each call appends " (min - max)" to the label text, so it must run only once per
			// label. OverwriteNumericUpDownRange relies on that " (" suffix.
			AppendNumericUpDownRange(recordingDaysLabel, recordingDays);
			AppendNumericUpDownRange(recordingIntervalTimeLabel, recordingIntervalTime);
			AppendNumericUpDownRange(manualRecordingTimeLabel, recordingMinutes);
			AppendNumericUpDownRange(detectionPointLabel, detectionPoint);
			AppendNumericUpDownRange(detectionDifferenceLabel, detectionDifference);
			AppendNumericUpDownRange(differenceAreaRatioLabel, detectDifferenceAreaRatio);
			AppendNumericUpDownRange(detectionIntervalLabel, detectionInterval);
		}


		private void AdvancedSetting_Shown(object sender, System.EventArgs e)
		{
			// USB構成チェック
			CameraInfo[] connects = connectedDeviceList.ToArray();
			if (connects.Length == 0)
			{
				info.Show(Properties.Resources.AdvancedSetting_Load_msg1, this, 40, 60, 5000);
				AdvanceSettingEnable(false);
				// With no devices connected, all sections are disabled and no camera counts as
				// enabled.
				enabledDeviceList.Clear();
			}
			else
			{
				int selectCamera = 0;
				int triggerCameraId = 0;
				for (int i = 0; i < Constants.MaxCameraNum; i++)
				{
					// 接続判定
					bool isConnect = false;
					string deviceName = RecorderSettings.CameraSettingsEditor.readDeviceName(i);
					foreach (CameraInfo connect in connects)
					{
						// A slot counts as connected when its stored device name exactly equals a
						// connected device's name.
						if (deviceName.Equals(connect.deviceName))
						{
							isConnect = true;
							break;
						}
					}

					// 接続確認
					if (isConnect)
					{
						// 接続された場合は使用可能とする
						triggerSignalCamera[i].Enabled = true;
						cameraSelect[i].Enabled = true;
						triggerCamera[i].Enabled = true;
						datetimeCamera[i].Enabled = true;
						inputCamera[i].Enabled = true;
					}
					else
					{
						// 接続されない場合は無効にする
						triggerSignalCamera[i].Enabled = false;
						cameraSelect[i].Enabled = false;
						triggerCamera[i].Enabled = false;
						datetimeCamera[i].Enabled = false;
						inputCamera[i].Enabled = false;
					}

					// Checked is a radio state, so normally one slot wins. If none is checked,
					// slot 0 is used.
					if (cameraSelect[i].Checked)
					{
						// カメラの0番含む(そもそも0番が存在しない可能性もあるが)ルートが選ばれていたら、
						// エラーにならないように0番に近いルートを有効とするようにしているだけ。
						// 上記のコードとは直接的な関係はない
						selectCamera = i;
					}
					if (triggerCamera[i].Checked)
					{
						triggerCameraId = i;
					}

				}
				CameraIndividualEnabled(cameraSelect[selectCamera].Enabled);
				TriggerIndividualEnabled(triggerCamera[triggerCameraId].Enabled);
				AdvanceSettingEnable(true);
				settingEnable();
			}

			this.Refresh();
			cameraPreviewRunning = true;
		}

		private void AdvanceSettingEnable(bool control)
		{
			this.cameraIndivSetting.Enabled = control;
			this.recordingTime.Enabled = control;
			this.detectionConditionTrigger.Enabled = control;
			this.detectionCondition.Enabled = control;
			this.recordingTarget.Enabled = control;
			this.eventSignal.Enabled = control;
		}

		private void setFramerateConfig(System.Windows.Forms.NumericUpDown numericUpDown, CameraInfo info, decimal framerate)
		{
			int min = (int)Math.Floor(info.framerateMin);
			int max = (int)Math.Ceiling(info.framerateMax);

			// 推奨されているfloat->intへの丸め方はAwayFromZero
			// ただし大量の表示桁数に対する処理であれば、FrameWork 3.0以降の方法の方が用いられることが多い
			int val = decimal.ToInt32(Math.Round(framerate));
			// フレームレートの最大値に対してfloat誤差の1/10^10以下の誤差が生じている場合は、切り上げを行う
			double diff = Math.Abs(info.framerateMax * 1e-10);
			if (Math.Abs(info.framerateMax - (double)framerate) <= diff)
			{
				val = decimal.ToInt32(Math.Ceiling(framerate));
			}
			Program.LogWriteLine("CameraInfo : val = " + framerate.ToString() + ", min = " + info.framerateMin.ToString() + ", max = " + info.framerateMax.ToString());

			// A minimum of 0 is raised to 1, so a zero frame rate is never offered.
			if (min == 0)
			{
				min = 1;
			}

			// val is clamped into [min, max] before it is assigned, because NumericUpDown rejects
			// a Value outside Minimum..Maximum.
			if (min > val)
			{
				val = min;
			}
			else if (max < val)
			{
				val = max;
			}

			// 表示用
			numericUpDown.Maximum = (decimal)max;
			numericUpDown.Minimum = (decimal)min;
			numericUpDown.Value = (decimal)val;
			Program.LogWriteLine("SettingInfo: val = " + val.ToString() + ", min = " + min.ToString() + ", max = " + max.ToString());
		}

		private void setUVCFramerateListConfig(System.Windows.Forms.ComboBox comboBox, CameraInfo info, decimal framerate)
		{
			int min = 0;
			int max = 0;

			// With no list, max stays 0, so the loop below never runs and the combo box is left
			// empty with no selection.
			if (info.frameRateList == null)
			{
				min = 0;
				max = 0;
			}
			else
			{
				min = 0;
				max = info.frameRateList.Length;
			}

			// 推奨されているfloat->intへの丸め方はAwayFromZero
			// ただし大量の表示桁数に対する処理であれば、FrameWork 3.0以降の方法の方が用いられることが多い
			long val = decimal.ToInt32(Math.Round(framerate));
			Program.LogWriteLine("CameraInfo : val = " + framerate.ToString() + ", min = " + info.framerateMin.ToString() + ", max = " + info.framerateMax.ToString());

			bool notFound = true;
			int itr = 0;

			comboBox.Items.Clear();
			for (int i = min; i <= max - 1; i++)
			{
				// 単位に合わせて変形
				long frameRate = 10000000L / info.frameRateList[i];
				comboBox.Items.Add(frameRate);

				// 設定値が有効か確認
				if (notFound)
				{
					// The setting is truncated before comparing, so 29.97 matches a listed 29.
					// Only the first match is selected. If nothing matches, SelectedIndex stays -1
					// and the log line below is skipped.
					if ((long)framerate == frameRate)
					{
						val = frameRate;
						notFound = false;
						comboBox.SelectedIndex = itr; 
					}

				}
				itr++;

			}

			if (comboBox.SelectedIndex != -1)
			{
				Program.LogWriteLine("SettingInfo: val = " + val.ToString() + ", min = " + info.framerateMin.ToString() + ", max = " + info.framerateMax.ToString());
			}
		}

		private void applyButton_Click(object sender, System.EventArgs e)
		{
			// 再起動に再起動がかかるような状態
			if (IsChangeStartupSettings())
			{
				DialogResult result = MessageBox.Show(
					Properties.Resources.ChangeStartup_Message,
					Properties.Resources.ChangeStartup_Title,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					execRestart = true;
					// カメラデバイス一覧を削除する
					if (IsChangeCameraType())
					{
						// The registered camera list is cleared only when the camera type itself
						// changed and a restart was accepted.
						ClearRegisterdCameraList();
					}
				}
				else
				{
					// applyできない
					isShowing = true;
					return;
				}
			}
			AdvancesSaving advancesSaving = new AdvancesSaving(this);
			advancesSaving.Show();

			// 時間がかかる処理
			System.Windows.Forms.Cursor preCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.Enabled = false;
			cameraPreviewRunning = false;

			// 更新されていれば、ポートを再設定する
			bool portChange = false;
			// The selection is compared with the stored setting before settingSave runs.
			if ((string)recieveIPAddress.SelectedItem != Properties.Settings.Default.recieveIPAddress)
			{
				portChange = true;
			}
			((LiveScreenForm)Owner).CallStreamingCancel();

			settingSave();
			Program.LogWriteLine("変更内容を保存します");
			// 設定値 反映
			SettingValueReflect();

			// 送信側設定の設定する前に有効なカメラを登録する
			enabledDeviceList.Clear();
			for (int index = 0; index < Constants.MaxCameraNum; index++)
			{
				// 設定しているカメラが接続されているか確認する
				string deviceName = RecorderSettings.CameraSettingsEditor.readDeviceName(index);
				foreach (CameraInfo info in CameraInfo.getConnectedDeviceInfoList(DeviceListContoller.Instance.deviceList, UvcDeviceListContoller.Instance.deviceList))
				{
					if (deviceName.Equals(info.deviceName))
					{
						info.updateValues();
						enabledDeviceList.Add(new CameraInfo(info, index));
						Program.LogWriteLine("有効なデバイス: " + info.deviceName);
						break;
					}
				}
			}

			// 送信側 設定
			setTriggerTypeName = setTriggerType();
			Program.LogWriteLine("送信側 : " + setTriggerTypeName);

			// ポートを新しくしていたら更新をかける
			if (portChange)
			{
				// StopListening runs in the background and is not awaited, so the dialog closes
				// without waiting for it.
				Task task = Task.Run(() =>
				{
					((LiveScreenForm)Owner).StopListening();
				});
			}

			advancesSaving.Close();
			// This is cleared before Close so FormClosing does not treat an applied close as a
			// cancel.
			isShowing = false;

			// 画面閉じる その際触ると画面がクラッシュするため触らない
			this.Enabled = true;
			this.Close();
			System.Windows.Forms.Cursor.Current = preCursor;
		}


		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			CancelSaving();//キャンセル押下時と同様の処理

		}

		/// <summary>
		/// すべての変更を保存せずに終了するタイミングで、共通して実行する処理。
		/// つまり、それ以外のボタンではyesダイアログの時も含め、保存の処理に入ると、この関数での処理を通らない。
		/// </summary>
		private async void CancelSaving() {
			// 一時中断
			AdvancesSaving advancesSaving = new AdvancesSaving(this);
			// CancelSaving is async void: callers return at the first await, and exceptions from
			// it are not seen by the caller.
			advancesSaving.Show();
			// 時間がかかる処理
			System.Windows.Forms.Cursor preCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.Enabled = false;
			cameraPreviewRunning = false;
			Program.LogWriteLine("変更内容は保存されません");
			// Reload discards unsaved changes to the default settings before camera values are
			// restored.
			Properties.Settings.Default.Reload();
			// Camera values are restored off the UI thread. The dialog stays disabled until this
			// completes.
			await Task.Run(() => {
				RestoreCameraInfo();
			});

			advancesSaving.Close();
			// This is cleared before Close so FormClosing does not call CancelSaving a second
			// time.
			isShowing = false;
			// 画面閉じる
			this.Enabled = true;
			this.Close();
			System.Windows.Forms.Cursor.Current = preCursor;
		}


		private void AdvancedSetting_FormClosing(object sender, FormClosingEventArgs e)
		{

			// isShowing is true only while closing has not gone through Apply or Cancel. A user
			// close then runs the same cancel path. CancelSaving is async, so this close continues
			// before the restore finishes.
			if (isShowing && e.CloseReason == CloseReason.UserClosing)
			{
				//個別に少し特殊な処理を行っていた押し方なので、処理を統合した。
				CancelSaving();
			}

			cameraPreviewRunning = false;
			Program.LogWriteLine("詳細設定を閉じます");
			// The worker is cancelled only if cameraPreviewEnd is set, which Load does right after
			// starting it.
			if(cameraPreviewEnd) CameraPreviewWorker.CancelAsync();
			cameraPreviewEnd = true;
			cameraPreviewRunning = true;
		}

		/// <summary>
		/// カメラのプロパティをキャンセルしたときに設定値を復元する
		/// </summary>
		private void RestoreCameraInfo()
		{
			int index = -1;

			// A null or empty saved list restores nothing.
			if (saveEnabledDeviceList != null && saveEnabledDeviceList.Count != 0)
			{
				foreach (CameraInfo info in saveEnabledDeviceList)
				{
					index = info.index;
					SetAdvancedCameraValue(index, (decimal)info.exposureTime, (decimal)info.gain, (decimal)info.framerate, (decimal)info.whiteBalance_R, (decimal)info.whiteBalance_G, (decimal)info.whiteBalance_B);
				}
			}
		}

		/// <summary>
		/// カメラプレビュー 受信処理
		/// </summary>
		private void CameraPreviewWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// This is a busy loop paced only by Thread.Yield. Each pass handles at most one
			// pending save, in a fixed priority: exposure, then gain, frame rate, white balance.
			while (!((BackgroundWorker)sender).CancellationPending)
			{
				if (cameraPreviewRunning && cameraSelect[previewCameraIdx].Enabled)
				{
					if (LiveScreenForm.streamList[previewCameraIdx].Mat != null)
					{
						if (saveExposureFlag)
						{
							SaveExposure();
							saveExposureFlag = false;
						}
						else if (saveGainFlag)
						{
							SaveGain();
							saveGainFlag = false;
						}
						else if (saveFramerateFlag)
						{
							SaveFramerate();
							saveFramerateFlag = false;
						}
						else if (saveWhiteBalanceFlag)
						{
							SaveWhiteBalance();
							saveWhiteBalanceFlag = false;
						}
						else
						{
							// 画像更新
							if (saveCount >= 5000)
							{
								// Invoke blocks this worker until the UI thread has swapped the
								// bitmap. ToBitmap creates a new image every time, so the old one
								// must be disposed.
								previewLayer.Invoke((Action)(() => SetPreviewImage(LiveScreenForm.streamList[previewCameraIdx].Mat.ToBitmap())));
								saveCount = 0;
							}
							saveCount++;
						}
					}
					else if (previewLayer.BackgroundImage != null)
					{
						previewLayer.Invoke((Action)(() => SetPreviewImage(null)));
					}
				}
				else if (previewLayer.BackgroundImage != null)
				{
					previewLayer.Invoke((Action)(() => SetPreviewImage(null)));
				}
				System.Threading.Thread.Yield();
			}
		}

		/// <summary>
		/// Replaces the preview image and releases the one it replaces (on the UI thread).
		/// </summary>
		private void SetPreviewImage(System.Drawing.Image image)
		{
			// The new image is assigned before the old one is disposed, so the control never holds
			// a disposed image.
			System.Drawing.Image old = previewLayer.BackgroundImage;
			previewLayer.BackgroundImage = image;
			if (old != null) old.Dispose();
		}


		private void SaveExposure()
		{
			// Acts on the first checked camera. If none is checked, nothing is saved. The same
			// rule applies to the other Save methods.
			int index = -1;
			if (cameraSelect != null)
			{
				for (int i = 0; i < cameraSelect.Length; i++)
				{
					if (cameraSelect[i].Checked)
					{
						index = i;
						break;
					}
				}
				if (index != -1)
				{
					decimal exposureTime = cameraDeviceArray.ExposureTime[index];
					CameraInfo info = SaveExposureValue(index, exposureTime);
					updateCameraSetings(info, exposureTime, cameraDeviceArray.Gain[index]);
				}
			}
		}

		private void SaveGain()
		{
			int index = -1;
			if (cameraSelect != null)
			{
				for (int i = 0; i < cameraSelect.Length; i++)
				{
					if (cameraSelect[i].Checked)
					{
						index = i;
						break;
					}
				}
				if (index != -1)
				{
					decimal gain = cameraDeviceArray.Gain[index];
					SaveGainValue(index, gain);
				}
			}
		}

		private void SaveFramerate()
		{
			int index = -1;
			if (cameraSelect != null)
			{
				for (int i = 0; i < cameraSelect.Length; i++)
				{
					if (cameraSelect[i].Checked)
					{
						index = i;
						break;
					}
				}
				if (index != -1)
				{
					// -1 marks "camera not in enabledDeviceList". In that case nothing is saved.
					decimal framerate = -1;
					foreach (CameraInfo info in enabledDeviceList)
					{
						if (info.index == index)
						{
							// A value outside the camera's reported range is replaced by one
							// derived from the violated bound, moved inward by zeroCount.
							if (cameraDeviceArray.Framerate[index] > (decimal)info.framerateMax)
							{
								decimal zeroCount = FramerateMinimumDigit(info.framerateMax);
								framerate = FloorDigit(info.framerateMax, GetDigit(zeroCount)) - zeroCount;
							}
							else if (cameraDeviceArray.Framerate[index] < (decimal)info.framerateMin)
							{
								decimal zeroCount = FramerateMinimumDigit(info.framerateMin);
								framerate = FloorDigit(info.framerateMin, GetDigit(zeroCount)) + zeroCount;
							}
							else
							{
								framerate = cameraDeviceArray.Framerate[index];
							}
							break;
						}
					}

					if (framerate != -1)
					{
						SaveFramerateValue(index, framerate);
					}
				}
			}
		}

		private void SaveWhiteBalance()
		{
			int index = -1;
			if (cameraSelect != null)
			{
				for (int i = 0; i < cameraSelect.Length; i++)
				{
					if (cameraSelect[i].Checked)
					{
						index = i;
						break;
					}
				}
				if (index != -1)
				{
					decimal whiteBalance_R = cameraDeviceArray.WhiteBalance_R[index];
					decimal whiteBalance_G = cameraDeviceArray.WhiteBalance_G[index];
					decimal whiteBalance_B = cameraDeviceArray.WhiteBalance_B[index];
					SaveWhiteBalanceValue(index, whiteBalance_R, whiteBalance_G, whiteBalance_B);
				}
			}
		}

		private void settingTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Refresh();
		}

		private void CameraIndividualEnabled(bool enabled)
		{
			if (!enabled)
			{
				// The real minimum is parked in Tag as a string and Minimum is dropped to 0.
				// Without this, setting Value to 0 below a positive Minimum would be rejected.
				exposureTime.Tag = exposureTime.Minimum.ToString();
				exposureTime.Minimum = 0;
				exposureTime.Value = 0;
				gain.Tag = gain.Minimum.ToString();
				gain.Minimum = 0;
				gain.Value = 0;
				framerate.Tag = framerate.Minimum.ToString();
				framerate.Minimum = 0;
				framerate.Value = 0;
				uvcFramerate.Items.Clear();
				uvcFramerate.Text = "";
				// Minimum is 0 at this point, so the range suffix is stripped rather than
				// rewritten.
				OverwriteNumericUpDownRange(frameRateLabel, framerate);
				// 後のAppendNumericUpDownRangeで再表示しないよう必ずこの位置で消しておく
				WhiteBalanceVisible(false);
			}
			else
			{
				// Only the minimums are restored here. Values stay at 0 until something else
				// assigns them, and Tag is left set.
				if (exposureTime.Tag != null)
				{
					exposureTime.Minimum = Convert.ToDecimal(exposureTime.Tag);
				}
				if (gain.Tag != null)
				{
					gain.Minimum = Convert.ToDecimal(gain.Tag);
				}
				if (framerate.Tag != null)
				{
					framerate.Minimum = Convert.ToDecimal(framerate.Tag);
				}
				// WhiteBalanceVisibleに合わせて挿入する処理はApplyValueSetで行われているのでここではない
			}
			this.exposureTime.Enabled = enabled;
			this.gain.Enabled = enabled;
			this.framerate.Enabled = enabled;
			this.uvcFramerate.Enabled = enabled;
			this.StViewer.Enabled = enabled;
		}

		private void TriggerIndividualEnabled(bool enabled)
		{
			this.detectionPoint.Enabled = enabled;
			this.detectionDifference.Enabled = enabled;
			this.detectDifferenceAreaRatio.Enabled = enabled;
			this.settingPointDifferenceButton.Enabled = enabled;
		}

		public static CameraInfo getEnableCamera(int index)
		{
			CameraInfo rtn = null;
			// Returns the first entry with this slot index, or null if the slot is not enabled.
			foreach (CameraInfo info in enabledDeviceList)
			{
				if (index == info.index)
				{
					rtn = info;
					break;
				}
			}
			return rtn;
		}

		/**
		 * 最も優先されるカメラ情報を取得する
		 */
		public static CameraInfo getFirstEnableCamera()
		{
			CameraInfo rtn = null;
			// This picks the lowest slot index. Entries with an index above MaxCameraNum - 1 are
			// never chosen. An empty list gives null.
			int itr = Constants.MaxCameraNum - 1;
			foreach (CameraInfo info in enabledDeviceList)
			{
				if (info.index <= itr)
				{
					itr = info.index;
					rtn = info;
				}
			}
			return rtn;
		}


		private void AppendNumericUpDownRange(System.Windows.Forms.Label label, System.Windows.Forms.NumericUpDown value)
		{
			label.Text = label.Text + " ("
				+ value.Minimum + " - " + value.Maximum + ")";
		}

		private void OverwriteNumericUpDownRange(System.Windows.Forms.Label label, System.Windows.Forms.NumericUpDown value)
		{
			// 前半にtext内容があり後半は決まった形式（数字 - 数字）で配置されているという判定
			int itr = label.Text.IndexOf(" (");
			string str = label.Text;
			if (itr != -1)
			{
				str = label.Text.Substring(0, itr);
			}
			//reset
			if (value.Minimum == 0)
			{// 削除のみ
				label.Text = str;
			}
			else
			{// 上書き
				label.Text = str + " ("
				+ value.Minimum + " - " + value.Maximum + ")";
			}
		}

		private void WhiteBalanceVisible(bool visible)
		{
			this.whiteBalanceLabel.Visible = visible;
			this.whiteBalanceRLabel.Visible = visible;
			this.whiteBalanceR.Visible = visible;
			this.whiteBalanceGLabel.Visible = visible;
			this.whiteBalanceG.Visible = visible;
			this.whiteBalanceBLabel.Visible = visible;
			this.whiteBalanceB.Visible = visible;
		}
		private void IPAddress_TextChanged(object sender, EventArgs e)
		{
			// Assigning Text raises TextChanged again. The second pass finds nothing to remove and
			// stops there.
			IPAddress.Text = ignoreIpAddress.Replace(IPAddress.Text, "");
		}

		private void videoFileName_TextChanged_1(object sender, EventArgs e)
		{
			videoFileName.Text = ignoreInputReg.Replace(videoFileName.Text, "");
		}
		private void imageFileName_TextChanged_1(object sender, EventArgs e)
		{
			imageFileName.Text = ignoreInputReg.Replace(imageFileName.Text, "");
		}

		/// <summary>
		/// データ時間のスケールが変更された時に配列に値をいれる
		/// </summary>
		private void dateTimeScale_ValueChanged(object sender, System.EventArgs e)
		{
			// With none of cameras 1 to 7 checked, the eighth slot is written. The arrays must
			// hold at least 8 entries.
			if (dateTime_camera1.Checked) dateTimeScaleArray[0] = (double)dateTimeScale.Value;
			else if (dateTime_camera2.Checked) dateTimeScaleArray[1] = (double)dateTimeScale.Value;
			else if (dateTime_camera3.Checked) dateTimeScaleArray[2] = (double)dateTimeScale.Value;
			else if (dateTime_camera4.Checked) dateTimeScaleArray[3] = (double)dateTimeScale.Value;
			else if (dateTime_camera5.Checked) dateTimeScaleArray[4] = (double)dateTimeScale.Value;
			else if (dateTime_camera6.Checked) dateTimeScaleArray[5] = (double)dateTimeScale.Value;
			else if (dateTime_camera7.Checked) dateTimeScaleArray[6] = (double)dateTimeScale.Value;
			else dateTimeScaleArray[7] = (double)dateTimeScale.Value;
		}

		private void dateTime_camera_CheckedChanged(object sender, System.EventArgs e)
		{
			// This fires both for the button being unchecked and the one being checked. Both calls
			// load the currently checked slot. Setting these controls re-raises their change
			// handlers, which write the same values back.
			if (dateTime_camera1.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[0];
				dateTimePosition.SelectedIndex = dateTimePositionArray[0];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[0];
				SetDateTimeColorSettingWay(0, colorDateTimeArray[0]);
			}
			else if (dateTime_camera2.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[1];
				dateTimePosition.SelectedIndex = dateTimePositionArray[1];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[1];
				SetDateTimeColorSettingWay(1, colorDateTimeArray[1]);
			}
			else if (dateTime_camera3.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[2];
				dateTimePosition.SelectedIndex = dateTimePositionArray[2];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[2];
				SetDateTimeColorSettingWay(2, colorDateTimeArray[2]);
			}
			else if (dateTime_camera4.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[3];
				dateTimePosition.SelectedIndex = dateTimePositionArray[3];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[3];
				SetDateTimeColorSettingWay(3, colorDateTimeArray[3]);
			}
			else if (dateTime_camera5.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[4];
				dateTimePosition.SelectedIndex = dateTimePositionArray[4];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[4];
				SetDateTimeColorSettingWay(4, colorDateTimeArray[4]);
			}
			else if (dateTime_camera6.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[5];
				dateTimePosition.SelectedIndex = dateTimePositionArray[5];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[5];
				SetDateTimeColorSettingWay(5, colorDateTimeArray[5]);
			}
			else if (dateTime_camera7.Checked)
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[6];
				dateTimePosition.SelectedIndex = dateTimePositionArray[6];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[6];
				SetDateTimeColorSettingWay(6, colorDateTimeArray[6]);
			}
			else
			{
				colorBoxDateTime.BackColor = colorDateTimeArray[7];
				dateTimePosition.SelectedIndex = dateTimePositionArray[7];
				dateTimeScale.Value = (decimal)dateTimeScaleArray[7];
				SetDateTimeColorSettingWay(7, colorDateTimeArray[7]);
			}
		}

		private void SetDateTimeColorSettingWay(int index, System.Drawing.Color color)
		{
			// Cameras with white balance get a full color dialog. Others get a track bar driven by
			// the red channel only.
			if (enabledDeviceList != null &&
				enabledDeviceList.Count > 0 &&
				getEnableCamera(index)?.IsWhiteBalanceAvailable() == true)
			{
				colorDateTime.Visible = true;
				dateTimeColorTrack.Visible = false;
			}
			else
			{
				colorDateTime.Visible = false;
				dateTimeColorTrack.Visible = true;
				// ボタンの色の設定
				dateTimeColorTrack.Value = color.R;
			}
		}


		/// <summary>
		/// 選択されているカメラの日付時刻の色を選択する関数
		/// </summary>
		private void colorDateTime_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.OK == colorDialogDateTime.ShowDialog())
			{
				// Rebuilt from R, G and B alone, so the stored color is always opaque.
				colorBoxDateTime.BackColor = System.Drawing.Color.FromArgb(
					(int)(colorDialogDateTime.Color.R), (int)(colorDialogDateTime.Color.G), (int)(colorDialogDateTime.Color.B));
				if (dateTime_camera1.Checked) colorDateTimeArray[0] = colorBoxDateTime.BackColor;
				else if (dateTime_camera2.Checked) colorDateTimeArray[1] = colorBoxDateTime.BackColor;
				else if (dateTime_camera3.Checked) colorDateTimeArray[2] = colorBoxDateTime.BackColor;
				else if (dateTime_camera4.Checked) colorDateTimeArray[3] = colorBoxDateTime.BackColor;
				else if (dateTime_camera5.Checked) colorDateTimeArray[4] = colorBoxDateTime.BackColor;
				else if (dateTime_camera6.Checked) colorDateTimeArray[5] = colorBoxDateTime.BackColor;
				else if (dateTime_camera7.Checked) colorDateTimeArray[6] = colorBoxDateTime.BackColor;
				else colorDateTimeArray[7] = colorBoxDateTime.BackColor;
			}

		}

		/// <summary>
		/// 選択されているカメラの日付時刻の位置を配列にいれる
		/// </summary>
		private void dateTimePosition_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (dateTime_camera1.Checked) dateTimePositionArray[0] = dateTimePosition.SelectedIndex;
			else if (dateTime_camera2.Checked) dateTimePositionArray[1] = dateTimePosition.SelectedIndex;
			else if (dateTime_camera3.Checked) dateTimePositionArray[2] = dateTimePosition.SelectedIndex;
			else if (dateTime_camera4.Checked) dateTimePositionArray[3] = dateTimePosition.SelectedIndex;
			else if (dateTime_camera5.Checked) dateTimePositionArray[4] = dateTimePosition.SelectedIndex;
			else if (dateTime_camera6.Checked) dateTimePositionArray[5] = dateTimePosition.SelectedIndex;
			else if (dateTime_camera7.Checked) dateTimePositionArray[6] = dateTimePosition.SelectedIndex;
			else dateTimePositionArray[7] = dateTimePosition.SelectedIndex;
		}

		/// <summary>
		/// 表示情報がデータ入力の時、それぞれをコントロール
		/// </summary>
		private void input_camera_CheckedChanged(object sender, System.EventArgs e)
		{
			if (input_camera1.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[0];
				inputPosition.SelectedIndex = inputPositionArray[0];
				inputPort.Text = inputPortArray[0];
				inputAddString.Text = inputAddStringArray[0];
				inputScale.Value = (decimal)inputScaleArray[0];
				SetInputColorSettingWay(0, colorInputArray[0]);
			}
			else if (input_camera2.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[1];
				inputPosition.SelectedIndex = inputPositionArray[1];
				inputPort.Text = inputPortArray[1];
				inputAddString.Text = inputAddStringArray[1];
				inputScale.Value = (decimal)inputScaleArray[1];
				SetInputColorSettingWay(1, colorInputArray[1]);
			}
			else if (input_camera3.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[2];
				inputPosition.SelectedIndex = inputPositionArray[2];
				inputPort.Text = inputPortArray[2];
				inputAddString.Text = inputAddStringArray[2];
				inputScale.Value = (decimal)inputScaleArray[2];
				SetInputColorSettingWay(2, colorInputArray[2]);
			}
			else if (input_camera4.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[3];
				inputPosition.SelectedIndex = inputPositionArray[3];
				inputPort.Text = inputPortArray[3];
				inputAddString.Text = inputAddStringArray[3];
				inputScale.Value = (decimal)inputScaleArray[3];
				SetInputColorSettingWay(3, colorInputArray[3]);
			}
			else if (input_camera5.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[4];
				inputPosition.SelectedIndex = inputPositionArray[4];
				inputPort.Text = inputPortArray[4];
				inputAddString.Text = inputAddStringArray[4];
				inputScale.Value = (decimal)inputScaleArray[4];
				SetInputColorSettingWay(4, colorInputArray[4]);
			}
			else if (input_camera6.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[5];
				inputPosition.SelectedIndex = inputPositionArray[5];
				inputPort.Text = inputPortArray[5];
				inputAddString.Text = inputAddStringArray[5];
				inputScale.Value = (decimal)inputScaleArray[5];
				SetInputColorSettingWay(5, colorInputArray[5]);
			}
			else if (input_camera7.Checked)
			{
				colorBoxInput.BackColor = colorInputArray[6];
				inputPosition.SelectedIndex = inputPositionArray[6];
				inputPort.Text = inputPortArray[6];
				inputAddString.Text = inputAddStringArray[6];
				inputScale.Value = (decimal)inputScaleArray[6];
				SetInputColorSettingWay(6, colorInputArray[6]);
			}
			else
			{
				colorBoxInput.BackColor = colorInputArray[7];
				inputPosition.SelectedIndex = inputPositionArray[7];
				inputPort.Text = inputPortArray[7];
				inputAddString.Text = inputAddStringArray[7];
				inputScale.Value = (decimal)inputScaleArray[7];
				SetInputColorSettingWay(7, colorInputArray[7]);
			}
		}

		private void SetInputColorSettingWay(int index, System.Drawing.Color color)
		{
			if (enabledDeviceList != null &&
				enabledDeviceList.Count > 0 &&
				getEnableCamera(index)?.IsWhiteBalanceAvailable() == true)
			{
				colorInput.Visible = true;
				inputTrack.Visible = false;
			}
			else
			{
				colorInput.Visible = false;
				inputTrack.Visible = true;
				// ボタンの色の設定
				inputTrack.Value = color.R;
			}
		}


		private void inputPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (input_camera1.Checked) inputPortArray[0] = inputPort.Text;
			else if (input_camera2.Checked) inputPortArray[1] = inputPort.Text;
			else if (input_camera3.Checked) inputPortArray[2] = inputPort.Text;
			else if (input_camera4.Checked) inputPortArray[3] = inputPort.Text;
			else if (input_camera5.Checked) inputPortArray[4] = inputPort.Text;
			else if (input_camera6.Checked) inputPortArray[5] = inputPort.Text;
			else if (input_camera7.Checked) inputPortArray[6] = inputPort.Text;
			else inputPortArray[7] = inputPort.Text;
		}

		private void inputPosition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (input_camera1.Checked) inputPositionArray[0] = inputPosition.SelectedIndex;
			else if (input_camera2.Checked) inputPositionArray[1] = inputPosition.SelectedIndex;
			else if (input_camera3.Checked) inputPositionArray[2] = inputPosition.SelectedIndex;
			else if (input_camera4.Checked) inputPositionArray[3] = inputPosition.SelectedIndex;
			else if (input_camera5.Checked) inputPositionArray[4] = inputPosition.SelectedIndex;
			else if (input_camera6.Checked) inputPositionArray[5] = inputPosition.SelectedIndex;
			else if (input_camera7.Checked) inputPositionArray[6] = inputPosition.SelectedIndex;
			else inputPositionArray[7] = inputPosition.SelectedIndex;
		}

		/// <summary>
		/// 選択されているカメラの入力情報の色を選択する関数
		/// </summary>
		private void colorInput_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.OK == colorDialogInput.ShowDialog())
			{
				colorBoxInput.BackColor = System.Drawing.Color.FromArgb(
					(int)(colorDialogInput.Color.R), (int)(colorDialogInput.Color.G), (int)(colorDialogInput.Color.B));
				if (input_camera1.Checked) colorInputArray[0] = colorBoxInput.BackColor;
				else if (input_camera2.Checked) colorInputArray[1] = colorBoxInput.BackColor;
				else if (input_camera3.Checked) colorInputArray[2] = colorBoxInput.BackColor;
				else if (input_camera4.Checked) colorInputArray[3] = colorBoxInput.BackColor;
				else if (input_camera5.Checked) colorInputArray[4] = colorBoxInput.BackColor;
				else if (input_camera6.Checked) colorInputArray[5] = colorBoxInput.BackColor;
				else if (input_camera7.Checked) colorInputArray[6] = colorBoxInput.BackColor;
				else colorInputArray[7] = colorBoxInput.BackColor;
			}

		}
	}
	#endregion
}
