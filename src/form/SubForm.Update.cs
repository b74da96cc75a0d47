/*
 * Handles one frame of SubForm, a popup form whose behaviour depends on type_. Each call advances
 * the frame counters, handles pending redraws and jingles, and then runs the branch for the
 * current type_; any type not matched here goes to Update2. Branches read keys from canvas_ and
 * soft-label presses from apdat_, and they change shared game data held in apdat_ and udat_. They
 * move between screens by setting fields on a new SubForm and pushing it, or by popping. A parent
 * that keeps a child it pushed in dialog_ or subForm_ reads the child's result_ on a later Update,
 * so a child must set result_ before it pops.
 */
using System;
using java.lang;
using java.util;
using main;
using data;
using game;
using bririlin.common;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Returns true on most paths and false on some early exits, such as a rejected payment.
		/// Other paths return the result of the Push, Pop or manager call they end with.
		/// </summary>
		public override bool Update()
		{
			err_method = "update()";
			// Both counters wrap to 0 instead of overflowing. At int.MaxValue - 1, adding 1 gives
			// int.MaxValue, and int.MaxValue % int.MaxValue is 0. The animation checks further
			// down compare against frame_ after this step.
			frame_ = (frame_ + 1) % int.MaxValue;
			frame2_ = (frame2_ + 1) % int.MaxValue;
			FormManager formManager = FormManager.GetInstance();
			untilActiveHide_ = false;
			// While wait_ is positive the form only redraws and counts down. The call on which
			// wait_ reaches zero carries on into normal handling. With wait_ = 2, the first call
			// draws, sets wait_ to 1 and returns true; the second call draws, sets wait_ to 0 and
			// falls through.
			if (wait_ > 0)
			{
				formMan_.DrawAllForms();
				wait_--;
				if (wait_ > 0)
				{
					return true;
				}
			}
			// udArrowCnt counts down once per frame and triggers one full redraw on the frame it
			// reaches exactly zero. Once it is zero, nothing happens.
			if (udArrowCnt > 0)
			{
				udArrowCnt--;
				if (udArrowCnt == 0)
				{
					formMan_.DrawAllForms();
				}
			}
			loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
			// A jingle requested through jingle_ plays here once. The field is then reset to -1 so
			// the jingle does not repeat on the next frame.
			if (jingle_ != -1)
			{
				apdat_.PlayJingle(jingle_);
			}
			jingle_ = -1;
			// seb entries 22, 21 and 23 are stepped on every frame, whichever type_ is active.
			apdat_.resCom_.seb[22].Frame();
			apdat_.resCom_.seb[21].Frame();
			apdat_.resCom_.seb[23].Frame();
			// Types 1, 19 and 2 are rows of buttons. Left and right wrap around selectButtons_. OK
			// stores the index in result_ and pops; soft label 2 pops without setting result_.
			// With 3 buttons and select_ 0, left gives (0 - 1 + 3) % 3 = 2.
			if (type_ == 1 || type_ == 19 || type_ == 2)
			{
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					select_ = (select_ + 1) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					result_ = select_;
					formManager.Pop();
					// Only for type 19, choosing button 0 also opens AppData.SITE_URL after the
					// pop.
					if (type_ == 19 && result_ == 0)
					{
						Canvas.OpenBrowser(AppData.SITE_URL);
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					formManager.Pop();
				}
			}
			else if (type_ == 3)
			{
				// In the trial build, while the left label still shows softLabels_[3], the labels
				// become softLabels_[5] and softLabels_[2]. Because the left label no longer
				// matches afterwards, the swap does not repeat on later frames.
				if (Config.TRIAL_VERSION && GetLeftSoftLabel() == AppData.softLabels_[3])
				{
					SetSoftLabel(AppData.softLabels_[5], AppData.softLabels_[2]);
				}
				// dialog_ holds a dialog pushed earlier. It is read and cleared on the next Update
				// of this form, and a result of -1 removes every menu form.
				if (dialog_ != null)
				{
					int dialogResult = dialog_.result_;
					dialog_ = null;
					if (dialogResult == -1)
					{
						return apdat_.RemoveAllMenuForms();
					}
				}
				// Child menus open beside this one. Their x is x_ + 68, plus MAINMENUBAR_ADD when
				// En() is true, and their y is y_ + 28 * select_. With select_ 2 the child opens
				// at y_ + 56.
				int menuX = 68;
				if (En())
				{
					menuX += MAINMENUBAR_ADD;
				}
				// FrameMenu returns null until something is chosen. Otherwise element 0 is a menu
				// id, and type 20 also reads element 1. Each menu type tests its own range of ids:
				// 0 to 6 here, 7 to 9 for type 4, 10 to 12 for type 7.
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					int lineHeight = 28;
					// Id 0 fires event 114 the first time only, then pushes the type 21 build
					// list. That push is not returned, so control reaches RemoveAllMenuForms at
					// the end of this block.
					if (menuId == 0)
					{
						if (!apdat_.CheckAlreadyEvent(114))
						{
							apdat_.ExecEvent(114, (string)null, (string)null);
						}
						Push(new SubForm(21));
					}
					else if (menuId == 1)
					{
						return Push(new SubForm(4, x_ + menuX, y_ + lineHeight * select_));
					}
					else if (menuId == 2)
					{
						return Push(new SubForm(7, x_ + menuX, y_ + lineHeight * select_));
					}
					else if (menuId == 4)
					{
						return Push(new SubForm(TYPE_SHOPPING_TOP));
					}
					else if (menuId == 3)
					{
						udat_.OffEventFlg(2);
						udat_.OpenMPotDevelWindow();
						return Push(new SubForm(TYPE_DEVELMP_TOP));
					}
					else if (menuId == 5)
					{
						return Push(new SubForm(9, x_ + menuX, y_ + lineHeight * select_));
					}
					else if (menuId == 6)
					{
						return Push(new SubForm(10, x_ + menuX, y_ + lineHeight * select_));
					}
					// Every other id ends here, including ids whose branch pushed a form without
					// returning.
					return apdat_.RemoveAllMenuForms();
				}
				// Soft label 3 swaps this menu for a type 14 form, which the type 14 branch below
				// uses to save the game.
				if (apdat_.IsPushSoftLabel(3))
				{
					formManager.Pop();
					return Push(new SubForm(14));
				}
				if (apdat_.IsPushSoftLabel(5))
				{
					Canvas.OpenBrowser(GameDefines.URL_SITE);
				}
			}
			else if (type_ == 4)
			{
				// This dialog_ is the one created for id 8 below. A result of 0 calls Quit_quest,
				// fires event 80, stocks -10 popular points, fires event 162 once, adds popup 26
				// and removes every menu. Any other result only drops the reference.
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						udat_.Quit_quest();
						dialog_ = null;
						apdat_.ExecEvent(80, (string)null, (string)null);
						udat_.StockTownPopularPoint(-10);
						if (!apdat_.CheckAlreadyEvent(162))
						{
							apdat_.ExecEvent(162, (string)null, (string)null);
						}
						apdat_.AddPopupMessage(26, (string)null);
						return apdat_.RemoveAllMenuForms();
					}
					dialog_ = null;
				}
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					if (menuId == 7)
					{
						// When a quest is already selected, id 7 pushes the camera-move form,
						// fires event 62 with the quest's name, and then pushes the type 26 member
						// list, in that order. With no quest selected it opens the type 22 quest
						// list.
						if (udat_.IsSelectQuest())
						{
							SubForm cameraForm = new SubForm(TYPE_CAMERAMOVE_SELECTQUEST);
							Push(cameraForm);
							QuestData questData = udat_.selectQuest_.GetQuestData();
							apdat_.ExecEvent(62, questData.GetName());
							Push(new SubForm(26));
						}
						else
						{
							Push(new SubForm(22));
						}
					}
					else if (menuId == 8)
					{
						// The dialog is kept in dialog_ so that the check at the top of this
						// branch can read its answer on a later frame.
						dialog_ = MakeDialog("実行中のクエストを<br>中止しますか", BUTTONSTR_HAI_IIE);
						return Push(dialog_);
					}
					else if (menuId == 9)
					{
						Push(new SubForm(40));
					}
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == 7)
			{
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					// value1_ is set to 1 on the rank-up form before it is pushed.
					if (menuId == 10)
					{
						SubForm rankUpForm = new SubForm(TYPE_AS_RANKUP_TOWN);
						rankUpForm.value1_ = 1;
						Push(rankUpForm);
					}
					else if (menuId == 11)
					{
						if (!apdat_.CheckAlreadyEvent(97))
						{
							apdat_.ExecEvent(97, (string)null, (string)null);
						}
						Push(new SubForm(TYPE_SHOPPING_TOP));
					}
					else if (menuId == 12)
					{
						Push(new SubForm(TYPE_AS_EVENT_SELECT));
					}
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == 5)
			{
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					if (menuId == 13)
					{
						udat_.OpenMPotDevelWindow();
						Push(new SubForm(TYPE_DEVELMP_TOP));
					}
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == 8)
			{
				// Type 8 only waits on a dialog. A result of 0 pops this form as well, and every
				// return from the dialog ends the frame with false before FrameMenu is called. Any
				// menu choice removes all menu forms.
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						formManager.Pop();
					}
					dialog_ = null;
					return false;
				}
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == 9)
			{
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					if (menuId == 14)
					{
						Push(new SubForm(TYPE_INFO_TOWN));
					}
					else if (menuId == 15)
					{
						Push(new SubForm(TYPE_INFO_MEMBERLIST));
					}
					else if (menuId == 16)
					{
						Push(new SubForm(TYPE_INFO_INCOME));
					}
					else if (menuId == 17)
					{
						Push(new SubForm(TYPE_INFO_ITEM));
					}
					else if (menuId == 18)
					{
						Push(new SubForm(TYPE_INFO_EQUIP));
					}
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == 10)
			{
				// For type 10 dialogs, a result of 0 from dialog id 99 opens the site and keeps
				// the menu open. A result of 0 from any other dialog removes every form.
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						if (dialog_.dialogId_ == 99)
						{
							dialog_ = null;
							Canvas.OpenBrowser(AppData.SITE_URL);
						}
						else
						{
							return formMan_.RemoveAllForms();
						}
					}
					dialog_ = null;
				}
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					if (menuId == 20)
					{
						Push(new SubForm(14));
					}
					else if (menuId == 21)
					{
						Push(new SubForm(12));
					}
					else if (menuId == 22)
					{
						Push(new SubForm(13));
					}
					else if (menuId == 23)
					{
						// The ranking form opens only outside the trial build; the trial build
						// pushes a talk form instead.
						if (!Config.TRIAL_VERSION)
						{
							Push(new RankForm());
						}
						else
						{
							return Push(MakeTalkForm(-1, LT("ハイスコアは<br>正式版でご利用頂けます!!"), (string)null));
						}
					}
					else if (menuId == 24)
					{
						// When GameDefines.B_NeedCallSDKQuit is set, quitting is handed to
						// TalkingDataGA.DoSDKCallQuit and no dialog is made.
						if (GameDefines.B_NeedCallSDKQuit)
						{
							TalkingDataGA.DoSDKCallQuit();
							return true;
						}
						dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					else if (menuId == 28)
					{
						return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
					}
					return apdat_.RemoveAllMenuForms();
				}
				if (apdat_.IsPushSoftLabel(5))
				{
					Canvas.OpenBrowser(GameDefines.URL_SITE);
				}
			}
			else if (type_ == 20)
			{
				// Type 20 returns its choice through result_. Id 25 sets 0 and pops at once. Ids
				// 26 and 27 set 1 or 2 and then push a dialog. If the dialog answers 0, the form
				// pops with the stored result_; otherwise it stays open.
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						return Pop();
					}
					dialog_ = null;
				}
				int[] menuResult = FrameMenu();
				if (menuResult != null)
				{
					int menuId = menuResult[0];
					int menuIndex = menuResult[1];
					if (menuId == 25)
					{
						result_ = 0;
						return Pop();
					}
					if (menuId == 26)
					{
						result_ = 1;
						dialog_ = MakeDialog("今のセーブデータに<br>上書きされます", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					if (menuId == 27)
					{
						result_ = 2;
						dialog_ = MakeDialog("今のセーブデータは<br>消えてしまいます", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
				}
			}
			else if (type_ == 0)
			{
				// Type 0 is a paged talk window. textLay_ advances its text every frame. OK while
				// the text is still running calls Flush; OK after it ends moves to the next string
				// in textAry_.
				textLay_.Frame();
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (textLay_.IsEnd())
					{
						textIdx_++;
						if (textIdx_ < textAry_.Length)
						{
							textLay_.SetText(textAry_[textIdx_]);
						}
						else
						{
							// After the last string, a nextIndex_ of -1 closes the window. Any
							// other value chains to AppData.talks_[nextIndex_], with talkArg_
							// substituted into it when talkArg_ is set.
							if (nextIndex_ == -1)
							{
								return formManager.Pop();
							}
							string talk = AppData.talks_[nextIndex_];
							if (talkArg_ != null)
							{
								talk = StringUtil.Replace(talk, talkArg_);
							}
							// A talk entry is split on tabs. Field 1 is the next index, fields 2
							// onward are the pages, and field 0 is not read here. For "a\t5\tX\tY"
							// this gives nextIndex_ 5 and textAry_ {"X", "Y"}, a length of 4 - 2 =
							// 2.
							string[] parts = StringUtil.Split(talk, "\t");
							nextIndex_ = JInteger.ParseInt(parts[1]);
							textAry_ = new string[parts.Length - 2];
							JSystem.Arraycopy(parts, 2, textAry_, 0, parts.Length - 2);
							textIdx_ = 0;
							textLay_.SetText(textAry_[textIdx_]);
						}
					}
					else
					{
						textLay_.Flush();
					}
				}
			}
			else if (type_ == 11)
			{
				// Type 11 shows event eventIds_[page_]. On frame 1, event 0 plays jingle 4 and
				// event 1 plays jingle 6. OK before frame 40 jumps the animation to 40, and OK
				// from 40 on closes the form. Soft label 2 closes it at any time.
				int eventId = eventIds_[page_];
				if (frame_ == 1)
				{
					if (eventId == 0)
					{
						apdat_.PlayJingle(4);
					}
					else if (eventId == 1)
					{
						apdat_.PlayJingle(6);
					}
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (frame_ < 40)
					{
						frame_ = 40;
					}
					else if (frame_ >= 40)
					{
						formManager.Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					formManager.Pop();
				}
			}
			else if (type_ == 12)
			{
				// The config screen steps frame_ a second time and wraps it below 20, so frame_
				// moves by 2 each Update. For example, 18 becomes 19 at the top and 0 here.
				frame_ = (frame_ + 1) % 20;
				if (Jp())
				{
					if (canvas_.CheckKeyRepeat(CM.KEY_UP))
					{
						select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
					{
						select_ = (select_ + 1) % CONFIG_NAMES.Length;
					}
					// The stored value is first turned into a display index. Reversed rows flip 0
					// and 1. For orientation, -1 shows as 0 and any other value shows as 1.
					int touchValue = GetTouchValue(CONFIG_VALUES[select_]);
					if (CONFIG_VALUE_REVERSE[select_])
					{
						touchValue = (touchValue + 1) % 2;
					}
					if (select_ == CONFIG_ORIENTATION)
					{
						if (touchValue == -1)
						{
							touchValue = 0;
						}
						else
						{
							touchValue = 1;
						}
					}
					// Left and right cycle the display index below CONFIG_VALUE_MAX[select_]. With
					// a max of 3, left from 0 gives (0 - 1 + 3) % 3 = 2. The speed row is locked
					// while sysSave_.ints[9] is 0.
					int oldValue = touchValue;
					if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[9] != 0)
					{
						if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
						{
							touchValue = (touchValue - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
						}
						if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
						{
							touchValue = (touchValue + 1) % CONFIG_VALUE_MAX[select_];
						}
					}
					// Only a changed value is written back, after undoing the display mapping.
					// Reversed rows flip again; for orientation, index 0 stores -1 and index 1
					// stores the current app_.GetOrientation().
					if (oldValue != touchValue)
					{
						if (CONFIG_VALUE_REVERSE[select_])
						{
							touchValue = (touchValue + 1) % 2;
						}
						if (select_ == CONFIG_ORIENTATION)
						{
							if (touchValue == 0)
							{
								touchValue = -1;
							}
							else
							{
								touchValue = app_.GetOrientation();
							}
						}
						SetTouchValue(CONFIG_VALUES[select_], touchValue);
					}
					// Soft label 2 saves the system data and closes. A failed save is logged when
					// Config.PRINT is on, and the form still pops.
					if (apdat_.IsPushSoftLabel(2))
					{
						try
						{
							apdat_.SaveSystem();
						}
						catch (Exception ex)
						{
							if (Config.PRINT)
							{
								Log.Info(ex);
							}
						}
						return Pop();
					}
				}
				else if (En())
				{
					if (canvas_.CheckKeyRepeat(CM.KEY_UP))
					{
						select_ = (select_ - 1 + CONFIG_EN_NAMES.Length) % CONFIG_EN_NAMES.Length;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
					{
						select_ = (select_ + 1) % CONFIG_EN_NAMES.Length;
					}
					int touchValue2 = GetTouchValue(CONFIG_EN_VALUES[select_]);
					if (CONFIG_EN_VALUE_REVERSE[select_])
					{
						touchValue2 = (touchValue2 + 1) % 2;
					}
					if (select_ == CONFIG_EN_ORIENTATION)
					{
						if (touchValue2 == -1)
						{
							touchValue2 = 0;
						}
						else
						{
							touchValue2 = 1;
						}
					}
					int oldValue2 = touchValue2;
					if (select_ != CONFIG_EN_SPEED || apdat_.sysSave_.ints[9] != 0)
					{
						if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
						{
							touchValue2 = (touchValue2 - 1 + CONFIG_EN_VALUE_MAX[select_]) % CONFIG_EN_VALUE_MAX[select_];
						}
						if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
						{
							touchValue2 = (touchValue2 + 1) % CONFIG_EN_VALUE_MAX[select_];
						}
					}
					if (oldValue2 != touchValue2)
					{
						if (CONFIG_EN_VALUE_REVERSE[select_])
						{
							touchValue2 = (touchValue2 + 1) % 2;
						}
						if (select_ == CONFIG_EN_ORIENTATION)
						{
							if (touchValue2 == 0)
							{
								touchValue2 = -1;
							}
							else
							{
								touchValue2 = app_.GetOrientation();
							}
						}
						SetTouchValue(CONFIG_EN_VALUES[select_], touchValue2);
					}
					if (apdat_.IsPushSoftLabel(2))
					{
						try
						{
							apdat_.SaveSystem();
							apdat_.frmGame_.SetAllDraw();
						}
						catch (Exception ex2)
						{
							if (Config.PRINT)
							{
								Log.Info(ex2);
							}
						}
						return Pop();
					}
				}
			}
			else if (type_ == 13)
			{
				// The manual has one page per entry in manualTexts_ plus a final page with no
				// text. With 3 texts there are 4 pages, and page 3 never calls SetText. OK and
				// right move forward, left moves back, and both directions wrap.
				int oldPage = page_;
				int pageCount = apdat_.manualTexts_.Length + 1;
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1) % pageCount;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + pageCount) % pageCount;
				}
				if (oldPage != page_ && page_ != pageCount - 1)
				{
					textLay_.SetText(apdat_.manualTexts_[page_]);
					textLay_.Flush();
				}
				if (apdat_.IsPushSoftLabel(2, CM.KEY_OK))
				{
					return formManager.Pop();
				}
			}
			else if (type_ == 14)
			{
				// Type 14 saves the game over several frames. State 0 only moves to state 1, so at
				// least one Update passes before SaveGame runs. State 1 saves and sets text_ to
				// the outcome, and state 2 waits for the close key.
				switch (saveState_)
				{
				case 0:
					saveState_ = 1;
					break;
				case 1:
					try
					{
						apdat_.SaveGame();
						text_ = "ゲームセーブ完了";
					}
					catch (Exception saveError)
					{
						if (Config.PRINT)
						{
							Log.Info(saveError);
						}
						// On failure the message shows saveLine_ and the error. The error is also
						// appended to sysSave_.strs[10], which is cut with SubstringJ from offset
						// length - 1024 once it exceeds 1024; a length of 1500 starts at 476.
						// SaveSystem then writes it, and any failure there is ignored.
						text_ = LT("セーブに失敗しました【<0>】", (long)apdat_.saveLine_) + saveError;
						apdat_.sysSave_.strs[10] += saveError + ":" + text_;
						if (StringEx.Length(apdat_.sysSave_.strs[10]) > 1024)
						{
							apdat_.sysSave_.strs[10] = StringEx.SubstringJ(apdat_.sysSave_.strs[10], StringEx.Length(apdat_.sysSave_.strs[10]) - 1024);
						}
						try
						{
							apdat_.SaveSystem();
						}
						catch (Exception)
						{
						}
					}
					saveState_ = 2;
					break;
				case 2:
					if (apdat_.IsPushSoftLabel(2, CM.KEY_OK))
					{
						return formManager.Pop();
					}
					break;
				}
			}
			else if (type_ == 15)
			{
				// Type 15 also steps frame_ by 2 and wraps it below 20. Left and right wrap over
				// pagesNum_ pages, but OK advances without wrapping and pops after the last page.
				// With 3 pages, OK on page 2 makes page_ 3 and pops.
				frame_ = (frame_ + 1) % 20;
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + pagesNum_) % pagesNum_;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1 + pagesNum_) % pagesNum_;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					page_++;
					if (page_ >= pagesNum_)
					{
						return formManager.Pop();
					}
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formManager.Pop();
				}
			}
			else if (type_ == 16)
			{
				// Type 16 closes after value1_ Updates: 3 pops on the third call. A value1_ of 0
				// or less pops on the first call.
				value1_--;
				if (value1_ <= 0)
				{
					return formManager.Pop();
				}
			}
			else if (type_ == 17)
			{
				Update_clearPoint();
			}
			else if (type_ == 21)
			{
				// Type 21 is the build list. It redraws everything each frame and ignores input
				// until frame_ reaches 3. buildList_ has three pages; left and right wrap over
				// them and reset the cursor and scroll to 0.
				formMan_.DrawAllForms();
				int startFrame = 3;
				if (frame_ >= startFrame)
				{
					// The id under the cursor is taken before and after input, so
					// UpdateSoftKeyBuildWindow runs only when it changes. A cursor past the end of
					// the list gives -99.
					int oldBuildId = -99;
					if (select_ < buildList_[page_].Size())
					{
						oldBuildId = ((JInteger)buildList_[page_].ElementAt(select_)).IntValue();
					}
					// The cursor always covers at least rows 0 to 4, even when the page holds
					// fewer entries. With 8 entries it covers 0 to 7, and moving past either end
					// wraps.
					int lastIndex = 4;
					if (buildList_[page_].Size() - 1 > lastIndex)
					{
						lastIndex = buildList_[page_].Size() - 1;
					}
					int pageMove = 0;
					if (canvas_.CheckKeyRepeat(CM.KEY_UP))
					{
						select_--;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
					{
						select_++;
					}
					if (select_ == -1)
					{
						select_ = lastIndex;
						scrollValue_ = select_ % lastIndex;
					}
					else if (select_ == lastIndex + 1)
					{
						select_ = 0;
						scrollValue_ = 0;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
					{
						pageMove = -1;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
					{
						pageMove = 1;
					}
					if (pageMove != 0)
					{
						page_ = (page_ + pageMove + 3) % 3;
						scrollValue_ = 0;
						select_ = 0;
					}
					// Scrolling keeps the cursor inside a five-row window. With scrollValue_ 2 and
					// the cursor at 7, scrollValue_ becomes 7 - 4 = 3; moving the cursor up to 1
					// sets scrollValue_ to 1.
					int visibleRows = 5;
					int cursor = select_;
					if (cursor >= scrollValue_ + visibleRows)
					{
						scrollValue_ = cursor - (visibleRows - 1);
					}
					if (cursor < scrollValue_)
					{
						scrollValue_ = cursor;
					}
					int buildId = -99;
					if (select_ < buildList_[page_].Size())
					{
						buildId = ((JInteger)buildList_[page_].ElementAt(select_)).IntValue();
					}
					if (oldBuildId != buildId)
					{
						UpdateSoftKeyBuildWindow(buildId);
					}
					if (canvas_.CheckKeyPulse(CM.KEY_OK))
					{
						if (select_ < buildList_[page_].Size())
						{
							// Id -1 costs nothing, id -2 costs 300, and any other id uses the
							// tenant's build cost. When the cost is above save_.lngs[0], event 11
							// runs and nothing is built.
							int buildCost = 0;
							if (buildId == -1)
							{
								buildCost = 0;
							}
							else if (buildId == -2)
							{
								buildCost = 300;
							}
							else
							{
								TenantData costTenant = apdat_.tenantData_[buildId];
								buildCost = costTenant.GetBuildCost();
							}
							if (buildCost > 0 && buildCost > apdat_.save_.lngs[0])
							{
								apdat_.ExecEvent(11);
								return false;
							}
							// Each choice sets a TenantData build mode, puts the game form in
							// state 1 and makes it current. Id -1 uses mode 3 and also sets the
							// game form's labels, and id -2 uses mode 6. Tenant type 6 uses mode 1
							// and flag bit 4 uses mode 0; any other tenant leaves the mode
							// unchanged.
							if (buildId == -1)
							{
								TenantData.ChangeTBMode(3);
								apdat_.frmGame_.ChangeState(1);
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
								apdat_.frmGame_.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[GameForm.softLabels_[1][1]]);
							}
							else if (buildId == -2)
							{
								TenantData.ChangeTBMode(6);
								apdat_.frmGame_.ChangeState(1);
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							}
							else
							{
								TenantData buildTenant = apdat_.tenantData_[buildId];
								if (buildTenant.type_ == 6)
								{
									TenantData.ChangeTBMode(1);
								}
								else if (BitUtil.Check(buildTenant.flag_, 4))
								{
									TenantData.ChangeTBMode(0);
								}
								TenantData.tenantBuildId = buildTenant.id_;
								TenantData.tenantBuildInversion = 0;
								apdat_.frmGame_.ChangeState(1);
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
								// Choosing a tenant clears its new_ mark and refreshes the
								// build-new state. Bits 64 and 128 of eventActFlg_ ensure each
								// help talk is pushed only the first time.
								buildTenant.new_ = false;
								udat_.SetIsExistBuildNew();
								if (buildTenant.type_ == 6)
								{
									if (!BitUtil.Check(udat_.eventActFlg_, 64))
									{
										udat_.eventActFlg_ = BitUtil.On(udat_.eventActFlg_, 64);
										Push(MakeTalkForm(-1, "これから道を敷きます!!<br>敷き始めたい場所をタッチで決めると、そのままドラッグで道を伸ばせます。", string.Empty));
									}
								}
								else if (BitUtil.Check(buildTenant.flag_, 4) && !BitUtil.Check(udat_.eventActFlg_, 128))
								{
									udat_.eventActFlg_ = BitUtil.On(udat_.eventActFlg_, 128);
									Push(MakeTalkForm(-1, "画面をスクロールしながら建てる場所を選びます。建物をタッチしながら動かせば細かい調整もできます。", string.Empty));
								}
							}
						}
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						Pop();
					}
					else if (apdat_.IsPushSoftLabel(7) && buildId >= 0)
					{
						TenantData infoTenant = apdat_.tenantData_[buildId];
						SubForm tenantInfoForm = new SubForm(TYPE_TENANT_INFO);
						tenantInfoForm.value1_ = 1;
						tenantInfoForm.tenantData_ = infoTenant;
						Push(tenantInfoForm);
					}
				}
			}
			else if (type_ == 22)
			{
				// Type 22 lists quests from ary1, with a wrapping cursor and a five-row window. OK
				// opens the type 23 confirm form, soft label 6 starts dungeon select_ on the game
				// form, and soft label 7 shows quest info. Every path except info first calls
				// RefreshNewQuest.
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					udat_.RefreshNewQuest();
					SubForm questForm = new SubForm(23);
					questForm.quest_ = (Quest)ary1.ElementAt(select_);
					return Push(questForm);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					udat_.RefreshNewQuest();
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(6))
				{
					udat_.RefreshNewQuest();
					apdat_.frmGame_.StartDungeonStart(select_);
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
				}
				else if (apdat_.IsPushSoftLabel(7))
				{
					SubForm infoForm = new SubForm(TYPE_QUEST_INFO);
					infoForm.quest_ = (Quest)ary1.ElementAt(select_);
					return Push(infoForm);
				}
			}
			else if (type_ == 23)
			{
				// Type 23 has two buttons, and OK on button 1 closes the form. OK on button 0
				// checks the quest cost with ChPayMoney and runs event 11 if it cannot be paid.
				// Otherwise it subtracts the cost, sets the game form to state 0, pushes the type
				// 24 gathering form with the same quest, and pops.
				int choiceCount = 2;
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					select_ = (select_ - 1 + choiceCount) % choiceCount;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					select_ = (select_ + 1) % choiceCount;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) && select_ == 1)
				{
					Pop();
				}
				else if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					Quest quest = quest_;
					QuestData questData = quest.GetQuestData();
					if (!apdat_.ChPayMoney(questData.cost_))
					{
						apdat_.ExecEvent(11);
						return false;
					}
					apdat_.SubMoney(questData.cost_, 4);
					apdat_.frmGame_.ChangeState(0);
					SubForm gatherForm = new SubForm(24);
					gatherForm.quest_ = quest;
					Push(gatherForm);
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					Pop();
				}
			}
			else if (type_ == 24)
			{
				// Type 24 plays the party gathering. Holding OK adds an extra step to the frame
				// counters and to each entry's delay, and the debug key adds 4 more frames.
				bool fast = canvas_.CheckKeyState(CM.KEY_OK);
				if (fast)
				{
					frame_++;
					frame2_++;
				}
				if (Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					frame_ += 4;
					frame2_ += 4;
				}
				// Each ary1 entry is an int array of a character id and a delay. The delay counts
				// up every frame, and when it crosses from negative to zero or more the character
				// joins ary2. With delay -3 and OK held, it goes to -1 and then 1, arriving on the
				// second frame.
				for (int i = 0; i < ary1.Size(); i++)
				{
					int[] entry = (int[])ary1.ElementAt(i);
					int oldDelay = entry[1];
					entry[1]++;
					if (fast)
					{
						entry[1]++;
					}
					if (oldDelay < 0 && entry[1] >= 0)
					{
						CharacterData arrived = apdat_.characterData_[entry[0]];
						ary2.AddElement(arrived);
						// The first arrival sets dungen_listCnt to 1 and shows that name for 10
						// frames. After that, names wait in ary2. Each time the count runs out and
						// another name is waiting, the head is removed, dungen_listCnt increases,
						// and the next name gets 10 frames.
						if (dungen_listCnt == 0)
						{
							dungen_listCnt++;
							dungen_nameCnt = 10;
						}
					}
				}
				if (dungen_nameCnt > 0)
				{
					dungen_nameCnt--;
					if (fast)
					{
						dungen_nameCnt--;
					}
					if (dungen_nameCnt <= 0)
					{
						if (ary2.Size() > 1)
						{
							ary2.RemoveElementAt(0);
							dungen_listCnt++;
						}
						if (ary2.Size() > 1)
						{
							dungen_nameCnt = 10;
						}
					}
				}
				else if (ary2.Size() > 1)
				{
					dungen_nameCnt = 10;
				}
				// At DUNGEONGATHER_ANIME_END, event 9 fires the first time and event 8 on later
				// times, each with dungen_listCnt as text. joinQuestList_ is then rebuilt from
				// every ary1 entry, shown or not, with quest params reset. Finally the type 25
				// form is pushed and this one is popped.
				if (frame_ >= DUNGEONGATHER_ANIME_END)
				{
					if (!apdat_.CheckAlreadyEvent(9))
					{
						apdat_.ExecEvent(9, string.Concat(dungen_listCnt, string.Empty));
					}
					else
					{
						apdat_.ExecEvent(8, string.Concat(dungen_listCnt, string.Empty));
					}
					if (udat_.joinQuestList_.Size() > 0)
					{
						udat_.joinQuestList_.RemoveAllElements();
					}
					for (int j = 0; j < ary1.Size(); j++)
					{
						int[] member = (int[])ary1.ElementAt(j);
						CharacterData characterData = apdat_.characterData_[member[0]];
						characterData.InitQuestParam();
						udat_.joinQuestList_.AddElement(new JInteger(characterData.id_));
					}
					SubForm partyForm = new SubForm(25);
					partyForm.quest_ = quest_;
					Push(partyForm);
					Pop();
					return false;
				}
			}
			else if (type_ == 25 || type_ == 26)
			{
				// subForm_ is the type 27 form pushed below. A result_ of 0 means a member was
				// added, so the list is rebuilt and select_ is set to joinQuestList_.Size(), the
				// row after the members.
				if (subForm_ != null)
				{
					if (subForm_.result_ == 0)
					{
						UpdateQuestGatherList();
						select_ = udat_.joinQuestList_.Size() + 1 - 1;
					}
					subForm_ = null;
				}
				// The rows are the members plus one extra row at the end. OK on a member row opens
				// the type 28 start form, or just pops for type 26. OK on the extra row opens the
				// add form, unless there are already 9 or more members, in which case event 63
				// runs.
				int rowCount = udat_.joinQuestList_.Size() + 1;
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + rowCount) % rowCount;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % rowCount;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				// The inputs are read once and tested in order: OK, soft label 12, soft label 7,
				// then soft label 2. Only the first match acts.
				bool decide = canvas_.CheckKeyPulse(CM.KEY_OK);
				bool cancel = apdat_.IsPushSoftLabel(2);
				bool start = apdat_.IsPushSoftLabel(12);
				bool debugKey = false;
				if (Config.DEBUG_CMD)
				{
					debugKey = canvas_.CheckKeyState(64);
				}
				if (decide || debugKey)
				{
					if (select_ < udat_.joinQuestList_.Size())
					{
						if (type_ == 26)
						{
							return Pop();
						}
						// The start form receives the quest, its data and a comment index from
						// GetQuestJoinCommentIndex before it is pushed. Soft label 12 does the
						// same from any row.
						QuestData questData = quest_.GetQuestData();
						SubForm startForm = new SubForm(28);
						startForm.quest_ = quest_;
						startForm.questData_ = questData;
						startForm.value1_ = udat_.GetQuestJoinCommentIndex(questData);
						Push(startForm);
					}
					else if (decide || debugKey)
					{
						if (udat_.joinQuestList_.Size() >= 9)
						{
							apdat_.ExecEvent(63);
							return false;
						}
						subForm_ = new SubForm(27);
						return Push(subForm_);
					}
				}
				else if (start)
				{
					QuestData questData = quest_.GetQuestData();
					SubForm startForm = new SubForm(28);
					startForm.quest_ = quest_;
					startForm.questData_ = questData;
					startForm.value1_ = udat_.GetQuestJoinCommentIndex(questData);
					Push(startForm);
				}
				else if (apdat_.IsPushSoftLabel(7))
				{
					if (select_ < udat_.joinQuestList_.Size())
					{
						SubForm charaInfoForm = new SubForm(TYPE_CHARA_INFO);
						int charaId = ((JInteger)udat_.joinQuestList_.ElementAt(select_)).IntValue();
						CharacterData charaData = apdat_.characterData_[charaId];
						charaInfoForm.charaData_ = charaData;
						charaInfoForm.charaInfoChase = 0;
						return Push(charaInfoForm);
					}
				}
				else if (cancel)
				{
					return Pop();
				}
			}
			else if (type_ == 27)
			{
				// Type 27 lists character ids from ary1 over two detail pages. OK checks
				// questJoinCost_ with ChPayMoney, then subtracts it, resets quest params, appends
				// the id to joinQuestList_ and sets flag bit 2. It pushes the event 64 form tagged
				// with this character and sets result_ to 0 before popping, which is what the
				// parent reads. Cancel sets result_ to 1.
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1) % 2;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					int charaId = ((JInteger)ary1.ElementAt(select_)).IntValue();
					CharacterData joiner = apdat_.characterData_[charaId];
					if (!apdat_.ChPayMoney(joiner.questJoinCost_))
					{
						apdat_.ExecEvent(11);
						return false;
					}
					apdat_.SubMoney(joiner.questJoinCost_, 4);
					joiner.InitQuestParam();
					udat_.joinQuestList_.AddElement(new JInteger(charaId));
					joiner.flag_ = BitUtil.On(joiner.flag_, 2);
					SubForm joinEventForm = apdat_.ExecEvent(64);
					joinEventForm.humanCharaType_ = 1;
					joinEventForm.humanCharaIndex_ = charaId;
					Push(joinEventForm);
					result_ = 0;
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					result_ = 1;
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(7))
				{
					int infoCharaId = ((JInteger)ary1.ElementAt(select_)).IntValue();
					CharacterData charaData = apdat_.characterData_[infoCharaId];
					SubForm charaInfoForm = new SubForm(TYPE_CHARA_INFO);
					charaInfoForm.charaData_ = charaData;
					charaInfoForm.charaInfoChase = 0;
					return Push(charaInfoForm);
				}
			}
			else if (type_ == 28)
			{
				// Type 28 uses page 0 for the choice and page 1 for the departure animation timed
				// by QUESTSTART_ANIME_TIME. OK on page 1 after time index 1 sets value2_, which
				// then adds 5 frames per Update until the second-to-last time.
				int choiceCount = 2;
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					select_ = (select_ - 1 + choiceCount) % choiceCount;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					select_ = (select_ + 1) % choiceCount;
				}
				if (value2_ == 1 && frame_ < QUESTSTART_ANIME_TIME[QUESTSTART_ANIME_TIME.Length - 2])
				{
					frame_ += 5;
				}
				// When the animation reaches the last time, the quest is committed. The game form
				// becomes current, the quest is selected, and its dungeon goes to state 1. Flag
				// bit 2 is cleared on every character and set again only on members, whose
				// comeBackMonth_ is reset to 0. Popup 24 shows for quest type 1 and popup 15
				// otherwise, and questActWeekNum_ returns to 0.
				if (page_ == 1 && frame_ >= QUESTSTART_ANIME_TIME[QUESTSTART_ANIME_TIME.Length - 1])
				{
					Quest quest = quest_;
					QuestData questData = quest.GetQuestData();
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					udat_.SetSelectQuest(quest);
					Tenant dungeon = quest.GetDungeon();
					if (dungeon != null)
					{
						dungeon.ChangeState(1);
					}
					for (int k = 0; k < apdat_.characterData_.Length; k++)
					{
						CharacterData chara = apdat_.characterData_[k];
						chara.flag_ = BitUtil.Off(chara.flag_, 2);
					}
					for (int l = 0; l < udat_.joinQuestList_.Size(); l++)
					{
						int memberId = ((JInteger)udat_.joinQuestList_.ElementAt(l)).IntValue();
						CharacterData member = apdat_.characterData_[memberId];
						member.comeBackMonth_ = 0;
						member.flag_ = BitUtil.On(member.flag_, 2);
					}
					apdat_.AddPopupMessage(questData.type_ == 1 ? 24 : 15, questData.GetName());
					udat_.questActWeekNum_ = 0;
					return Pop();
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (page_ == 0)
					{
						if (select_ == 0)
						{
							page_ = 1;
							frame_ = 0;
							SetSoftLabel(string.Empty, string.Empty);	// 出発の演出の間は戻れない
						}
						else
						{
							return Pop();
						}
					}
					else if (page_ == 1 && frame_ >= QUESTSTART_ANIME_TIME[1])
					{
						value2_ = 1;
					}
				}
				else if (apdat_.IsPushSoftLabel(2) && page_ == 0)
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_QUEST_INFO)
			{
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)) || apdat_.IsPushSoftLabel(2))
				{
					Pop();
				}
			}
			else if (type_ == 30)
			{
				// Type 30 has two pages. OK or soft label 2 before frame 40 jumps to frame 40.
				// After that, it moves from page 0 to page 1 at frame 0, and on page 1 it pops.
				// Jingle 4 plays at frame 1, on page 0 only.
				if (frame_ == 1 && page_ == 0)
				{
					apdat_.PlayJingle(4);
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)) || apdat_.IsPushSoftLabel(2))
				{
					if (frame_ < 40)
					{
						frame_ = 40;
					}
					else if (page_ == 0)
					{
						page_ = 1;
						frame_ = 0;
					}
					else
					{
						Pop();
					}
				}
			}
			else if (type_ == TYPE_QUEST_FINISH_MONSTER)
			{
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					Pop();
				}
			}
			else if (type_ == TYPE_QUEST_FINISH_DUNGEON)
			{
				int visibleRows = 5;
				// The dungeon result scrolls the list without a cursor. scrollMax is ary1.Size() -
				// 4 passed through ClampMin with 0: with 7 entries it is 3, and scrollValue_
				// cycles 0 to 2. When scrollMax is not positive, the keys are ignored.
				int scrollMax = AppData.ClampMin(ary1.Size() - visibleRows + 1, 0);
				if (scrollMax > 0)
				{
					if (canvas_.CheckKeyRepeat(CM.KEY_UP))
					{
						scrollValue_ = (scrollValue_ - 1 + scrollMax) % scrollMax;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
					{
						scrollValue_ = (scrollValue_ + 1) % scrollMax;
					}
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					Pop();
				}
			}
			else if (type_ == TYPE_QUEST_CONTINUE)
			{
				// value1_ is the continue cost, and it is checked with ChPayMoney only for button
				// 0; a failed check runs event 11. Otherwise result_ takes the button and page 1
				// plays until the last QUESTCONTINUE_ANIME_TIME, then pops. OK on page 1 jumps
				// straight to that end.
				if (page_ == 0)
				{
					if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
					{
						select_ = (select_ - 1 + 2) % 2;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
					{
						select_ = (select_ + 1) % 2;
					}
				}
				else if (page_ == 1 && frame_ >= QUESTCONTINUE_ANIME_TIME[QUESTCONTINUE_ANIME_TIME.Length - 1])
				{
					return Pop();
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					int continueCost = value1_;
					if (page_ == 0)
					{
						if (select_ == 0 && !apdat_.ChPayMoney(continueCost))
						{
							apdat_.ExecEvent(11);
							return false;
						}
						result_ = select_;
						page_ = 1;
						frame_ = 0;
					}
					else
					{
						frame_ = QUESTCONTINUE_ANIME_TIME[QUESTCONTINUE_ANIME_TIME.Length - 1];
					}
				}
			}
			else if (type_ == TYPE_INFO_TOWN)
			{
				// OK on town info pushes the TYPE_INFO_TENANT list on top of it.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					SubForm tenantListForm = new SubForm(TYPE_INFO_TENANT);
					return Push(tenantListForm);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == 40 || type_ == TYPE_INFO_MEMBERLIST)
			{
				// Type 40 and the member list share one CharacterData list in ary1, with 3 and 4
				// pages respectively. OK or cancel clears new_ on every listed character. OK then
				// opens present item selection for type 40, or character info with charaInfoChase
				// 1 for the member list.
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				int pageCount = 3;
				if (type_ == TYPE_INFO_MEMBERLIST)
				{
					pageCount = 4;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + pageCount) % pageCount;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1) % pageCount;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					CharacterData selected = (CharacterData)ary1.ElementAt(select_);
					for (int i = 0; i < ary1.Size(); i++)
					{
						CharacterData listed = (CharacterData)ary1.ElementAt(i);
						listed.new_ = false;
					}
					if (type_ == 40)
					{
						SubForm presentForm = new SubForm(TYPE_CHARA_PRESENT_ITEMSELECT);
						presentForm.charaData_ = selected;
						return Push(presentForm);
					}
					if (type_ == TYPE_INFO_MEMBERLIST)
					{
						SubForm charaInfoForm = new SubForm(TYPE_CHARA_INFO);
						charaInfoForm.charaData_ = selected;
						charaInfoForm.charaInfoChase = 1;
						return Push(charaInfoForm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					for (int j = 0; j < ary1.Size(); j++)
					{
						CharacterData listed = (CharacterData)ary1.ElementAt(j);
						listed.new_ = false;
					}
					Pop();
				}
			}
			else if (type_ == TYPE_INFO_INCOME)
			{
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK))
				{
					return Pop();
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_INFO_ITEM)
			{
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					udat_.RefreshNewItem();
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					udat_.RefreshNewItem();
					Pop();
				}
			}
			else if (type_ == TYPE_INFO_EQUIP)
			{
				// Equipment pages come from arys, one list per page, and changing page resets the
				// cursor and scroll. Up and down do nothing on an empty page, and the window here
				// is four rows.
				int oldPage = page_;
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + arys.Length) % arys.Length;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1) % arys.Length;
				}
				if (oldPage != page_)
				{
					select_ = 0;
					scrollValue_ = 0;
				}
				int count = arys[page_].Size();
				if (count > 0)
				{
					if (canvas_.CheckKeyRepeat(CM.KEY_UP))
					{
						select_ = (select_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
					{
						select_ = (select_ + 1) % count;
					}
				}
				int visibleRows = 4;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					Pop();
				}
				else
				{
					if (apdat_.IsPushSoftLabel(2))
					{
						return Pop();
					}
					// Soft label 7 opens TYPE_EQUIP_INFO_FROM_PRESENT. Its value1_ is the page
					// kind (0 weapon, 1 and 2 armour, 3 accessory) and its value2_ is the item id.
					if (apdat_.IsPushSoftLabel(7))
					{
						if (page_ == 0)
						{
							WeaponData weapon = (WeaponData)arys[page_].ElementAt(select_);
							SubForm weaponInfoForm = new SubForm(TYPE_EQUIP_INFO_FROM_PRESENT);
							weaponInfoForm.value1_ = 0;
							weaponInfoForm.value2_ = weapon.id_;
							return Push(weaponInfoForm);
						}
						if (page_ == 1 || page_ == 2)
						{
							ArmourData armour = (ArmourData)arys[page_].ElementAt(select_);
							SubForm armourInfoForm = new SubForm(TYPE_EQUIP_INFO_FROM_PRESENT);
							if (page_ == 1)
							{
								armourInfoForm.value1_ = 1;
							}
							else
							{
								armourInfoForm.value1_ = 2;
							}
							armourInfoForm.value2_ = armour.id_;
							return Push(armourInfoForm);
						}
						if (page_ == 3)
						{
							AccessoryData accessory = (AccessoryData)arys[page_].ElementAt(select_);
							SubForm accessoryInfoForm = new SubForm(TYPE_EQUIP_INFO_FROM_PRESENT);
							accessoryInfoForm.value1_ = 3;
							accessoryInfoForm.value2_ = accessory.id_;
							return Push(accessoryInfoForm);
						}
					}
				}
			}
			else if (type_ == TYPE_INFO_TENANT)
			{
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				// OK switches to the game form in state 7. It points camera.subTenant_ at the
				// chosen tenant before setting the camera to state 0.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					Tenant tenant = (Tenant)ary1.ElementAt(select_);
					apdat_.frmGame_.ChangeState(7);
					apdat_.camera.subTenant_ = tenant;
					apdat_.camera.ChangeState(0);
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_DEVELMP_TOP)
			{
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					select_ = (select_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					select_ = (select_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// Button 0 opens item selection unless mpotParam_[1] has reached
					// MPOTP_CAPACITY[mpotParam_[11]], in which case event 19 runs. Button 1 opens
					// recipe selection.
					if (select_ == 0)
					{
						if (udat_.mpotParam_[1] >= UserData.MPOTP_CAPACITY[udat_.mpotParam_[11]])
						{
							apdat_.ExecEvent(19, (string)null, (string)null);
							return false;
						}
						SubForm itemSelectForm = new SubForm(TYPE_DEVELMP_ITEMSELECT);
						return Push(itemSelectForm);
					}
					SubForm recipeSelectForm = new SubForm(TYPE_DEVELMP_RECIPESELECT);
					return Push(recipeSelectForm);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					Pop();
				}
			}
			else if (type_ == TYPE_DEVELMP_ITEMSELECT)
			{
				// Item selection pops itself when ary1 is empty or the capacity is reached. In
				// that case, and on soft label 2, event 105 fires once if mpotParam_[1] is above
				// 0.
				if (ary1.Size() == 0 || udat_.mpotParam_[1] >= UserData.MPOTP_CAPACITY[udat_.mpotParam_[11]])
				{
					if (udat_.mpotParam_[1] > 0 && !apdat_.CheckAlreadyEvent(105))
					{
						apdat_.ExecEvent(105, (string)null, (string)null);
					}
					return Pop();
				}
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// Choosing an item calls SubItem on it and removes it from ary1 when haveNum_
					// reaches 0. The cursor and scroll are then pulled back into range; removing
					// the last of 4 entries at select_ 3 leaves select_ at 2. Finally it calls
					// SetMPotParam and pushes the first animation form.
					SubForm animeForm = new SubForm(TYPE_DEVELMP_ANIME1);
					ItemData item = (ItemData)ary1.ElementAt(select_);
					animeForm.itemData_ = item;
					animeForm.itemData_.SubItem();
					if (item.haveNum_ == 0)
					{
						ary1.RemoveElementAt(select_);
					}
					if (select_ >= ary1.Size())
					{
						select_ = ary1.Size() - 1;
					}
					if (scrollValue_ > select_)
					{
						scrollValue_ = select_;
					}
					if (scrollValue_ + visibleRows <= select_)
					{
						scrollValue_ = select_ - visibleRows + 1;
					}
					Update_scrollValue(ary1, visibleRows);
					UserData.SetMPotParam(animeForm.itemData_);
					return Push(animeForm);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					if (udat_.mpotParam_[1] > 0 && !apdat_.CheckAlreadyEvent(105))
					{
						apdat_.ExecEvent(105, (string)null, (string)null);
					}
					return Pop();
				}
			}
			else if (type_ == TYPE_DEVELMP_RECIPESELECT)
			{
				int count = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % count;
				}
				int visibleRows = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + visibleRows <= select_)
				{
					scrollValue_ = select_ - visibleRows + 1;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT))
				{
					page_ = (page_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT))
				{
					page_ = (page_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// A recipe with state_ 0 cannot be picked. A weapon, armour or accessory with
					// state_ 1, or a tenant with state_ 2, blocks creation: event 106 runs with
					// its name and no create form opens.
					MagicPotRecipe recipe = (MagicPotRecipe)ary1.ElementAt(select_);
					if (recipe.state_ == 0)
					{
						return false;
					}
					bool canCreate = true;
					string ownedName = string.Empty;
					int objType = recipe.objType_;
					int objId = recipe.objDataId_;
					if (objType == 1)
					{
						WeaponData weapon = apdat_.weaponData_[objId];
						if (weapon.state_ == 1)
						{
							canCreate = false;
							ownedName = weapon.name_;
						}
					}
					else if (objType == 2)
					{
						ArmourData armour = apdat_.armourData_[objId];
						if (armour.state_ == 1)
						{
							canCreate = false;
							ownedName = armour.name_;
						}
					}
					else if (objType == 3)
					{
						AccessoryData accessory = apdat_.accessoryData_[objId];
						if (accessory.state_ == 1)
						{
							canCreate = false;
							ownedName = accessory.name_;
						}
					}
					else if (objType == 4)
					{
						TenantData tenantData = apdat_.tenantData_[objId];
						if (tenantData.state_ == 2)
						{
							canCreate = false;
							ownedName = tenantData.name_;
						}
					}
					if (!canCreate)
					{
						apdat_.ExecEvent(106, ownedName, (string)null);
						return false;
					}
					SubForm createForm = new SubForm(TYPE_DEVELMP_CREATE);
					createForm.magicPotRecipe_ = recipe;
					return Push(createForm);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_DEVELMP_ANIME1)
			{
				// animeFrame counts from MPOT_ANIME_TIME1[2]. Inside the phase from
				// TENANTITEM_ANIME_TIME2[0] to [1], each Update adds 6 frames. The exception is
				// while the phase frame lies in a 12-frame window starting at i * 6 for any i
				// whose mpParam[2][i] is not 0. At phase frame 8, the windows for i 0 and 1 both
				// apply.
				int animeFrame = frame_ - MPOT_ANIME_TIME1[2];
				if (animeFrame >= TENANTITEM_ANIME_TIME2[0] && animeFrame < TENANTITEM_ANIME_TIME2[1])
				{
					int phaseFrame = animeFrame - TENANTITEM_ANIME_TIME2[0];
					bool hold = false;
					for (int i = 0; i < 4; i++)
					{
						int start = i * 6;
						if (phaseFrame >= start && phaseFrame < start + 12 && UserData.mpParam[2][i] != 0)
						{
							hold = true;
							break;
						}
					}
					if (!hold)
					{
						frame_ += 6;
					}
				}
				// Before MPOT_ANIME_TIME1[2], OK does nothing, and after the last MPOT_ANIME_TIME1
				// time it pops. In between, OK jumps to TENANTITEM_ANIME_TIME2[3], or to the last
				// TENANTITEM_ANIME_TIME2 time if already past index 3, both offset by
				// MPOT_ANIME_TIME1[2].
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (frame_ >= MPOT_ANIME_TIME1[MPOT_ANIME_TIME1.Length - 1])
					{
						Pop();
					}
					else if (frame_ >= MPOT_ANIME_TIME1[2])
					{
						int jumpFrame = frame_ - MPOT_ANIME_TIME1[2];
						if (jumpFrame < TENANTITEM_ANIME_TIME2[3])
						{
							jumpFrame = TENANTITEM_ANIME_TIME2[3];
						}
						else if (jumpFrame < TENANTITEM_ANIME_TIME2[TENANTITEM_ANIME_TIME2.Length - 1])
						{
							jumpFrame = TENANTITEM_ANIME_TIME2[TENANTITEM_ANIME_TIME2.Length - 1];
						}
						frame_ = jumpFrame + MPOT_ANIME_TIME1[2];
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					Pop();
				}
			}
			else if (type_ == TYPE_DEVELMP_OPEN_PARAM)
			{
				// The same hold rule applies here to five parameters looked up through MPOTINDEX,
				// measured from frame 0 against CHARAPUTUP_ANIME_TIME_OPEN. OK skips to the
				// second-to-last time and pops after the last.
				int animeFrame = frame_;
				if (animeFrame >= CHARAPUTUP_ANIME_TIME_OPEN[0] && animeFrame < CHARAPUTUP_ANIME_TIME_OPEN[1])
				{
					int phaseFrame = animeFrame - CHARAPUTUP_ANIME_TIME_OPEN[0];
					bool hold = false;
					for (int i = 0; i < 5; i++)
					{
						int paramIndex = UserData.MPOTINDEX[i];
						int paramValue = UserData.mpParam[2][paramIndex];
						int start = i * 6;
						if (phaseFrame >= start && phaseFrame < start + 12 && paramValue != 0)
						{
							hold = true;
							break;
						}
					}
					if (!hold)
					{
						frame_ += 6;
					}
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (frame_ < CHARAPUTUP_ANIME_TIME_OPEN[CHARAPUTUP_ANIME_TIME_OPEN.Length - 2])
					{
						frame_ = CHARAPUTUP_ANIME_TIME_OPEN[CHARAPUTUP_ANIME_TIME_OPEN.Length - 2];
					}
					else if (frame_ >= CHARAPUTUP_ANIME_TIME_OPEN[CHARAPUTUP_ANIME_TIME_OPEN.Length - 1])
					{
						Pop();
					}
				}
			}
			else if (type_ == TYPE_DEVELMP_GETRECIPE || type_ == TYPE_DEVELMP_CREATE)
			{
				// OK is ignored until frame_ passes 6. Getting a recipe sets it to state 1 and
				// pops. Creating pops without effect if ChPayMagicPotPoint fails; otherwise it
				// subtracts the points, runs event 107, and grants the result by objType_: an item
				// is added, equipment goes to state 1, and a tenant pushes TYPE_GET_OBJ with
				// getObjType_ 3.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (type_ == TYPE_DEVELMP_GETRECIPE)
					{
						if (frame_ > 6)
						{
							magicPotRecipe_.ChangeState(1);
							return Pop();
						}
					}
					else if (type_ == TYPE_DEVELMP_CREATE && frame_ > 6)
					{
						MagicPotRecipe recipe = magicPotRecipe_;
						if (!udat_.ChPayMagicPotPoint(recipe))
						{
							return Pop();
						}
						udat_.SubMagicPotPoint(recipe);
						apdat_.ExecEvent(107, recipe.name_, (string)null);
						int objType = recipe.objType_;
						int objId = recipe.objDataId_;
						if (objType == 0)
						{
							ItemData item = apdat_.itemData_[objId];
							item.AddItem();
						}
						else if (objType == 1)
						{
							WeaponData weapon = apdat_.weaponData_[objId];
							weapon.ChangeState(1);
						}
						else if (objType == 2)
						{
							ArmourData armour = apdat_.armourData_[objId];
							armour.ChangeState(1);
						}
						else if (objType == 3)
						{
							AccessoryData accessory = apdat_.accessoryData_[objId];
							accessory.ChangeState(1);
						}
						else if (objType == 4)
						{
							TenantData tenantData = apdat_.tenantData_[objId];
							SubForm getForm = new SubForm(TYPE_GET_OBJ);
							getForm.getObjType_ = 3;
							getForm.getObjValue_ = tenantData.id_;
							Push(getForm);
						}
						return Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else
			{
				// Types not handled here are passed to Update2, and its result is returned.
				return Update2();
			}
			return true;
		}
	}
}
