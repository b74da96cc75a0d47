/*
 * Runs one update step for a SubForm, branching on type_ to drive one of many modal screens: town
 * rank-up, as-event purchase and effects, camera pans, character info, job change, presents,
 * tenant menus, shopping, the medal ceremony, new-game setup and reward pop-ups. Most branches
 * move select_, page_ and scrollValue_ with wrap-around from canvas_ keys. On confirm a branch
 * either pops this form or builds a new SubForm, fills its fields and pushes it. A parent keeps
 * that child in subForm_, dialog_ or dialog2_ and reads its result_ on a later call. Animation
 * screens compare frame_ with timing tables, so one press jumps ahead and a later press closes.
 */
using System;
using System.IO.Compression;
using bririlin.unity;
using bririlin.unity.m3d4;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.util;
using game;
using main;
using data;
using panel;
using bririlin.common.cfg;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// 街ランクアップ
		/// </summary>
		public bool Update2()
		{
			// Both rank-up types share this branch, but only the manual type reads the cursor
			// keys, and only the manual type can actually raise the rank below.
			if (type_ == TYPE_AS_RANKUP_TOWN || type_ == TYPE_AS_RANKUP_TOWN_AUTO) {
				if (type_ == TYPE_AS_RANKUP_TOWN) {
					// The cursor wraps over five rows, 0 to 4: up from 0 goes to 4 and down from 4
					// goes to 0. Row 0 is the confirm row, and rows 1 to 4 index the current
					// rank's condition table at select_ - 1.
					if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { if (select_ == 0) { select_ = 4; } else { --select_; } }
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { if (select_ == 4) { select_ = 0; } else { ++select_; } }
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (select_ != 0) {
						// A condition row runs event 154 plus the condition number stored for that
						// row, then returns false without touching the rank. For example, if row 2
						// reads terms 3, event 157 runs.
						RankUpTerm rankup = apdat_.rankUpTerm_[udat_.nowRank_];
						int terms = rankup.terms_[select_ - 1];
						apdat_.ExecEvent(154 + terms);
						return false;
					}
					// The bit check means OnEventFlg(8) is called only while flag 8 is still off.
					if (!BitUtil.Check(udat_.eventActFlg_, 8)) {
						udat_.OnEventFlg(8);
					}

					// upok starts true and turns false only when rankup_ok is 0 and some entry of
					// rankUpTerm_ch is false. rdcnt counts the true entries. When rankup_ok is
					// non-zero the loop is skipped, so upok stays true and rdcnt stays 0.
					bool upok = true;
					int rdcnt = 0;
					if (UserData.rankup_ok == 0) {
						for (int i = 0; i < RankUpTerm.rankUpTerm_ch.Length; ++i) {
							if (!RankUpTerm.rankUpTerm_ch[i]) { upok = false; } else { ++rdcnt; }
						}
					}
					// The AUTO type never enters here; it falls through to the last branch and
					// only pops, even when every condition holds.
					if (upok && type_ == TYPE_AS_RANKUP_TOWN) {
						if (value1_ == 1) {
							apdat_.ExecEvent(37);
						}

						// UpRank runs before the loops below, so every comparison with
						// udat_.nowRank_ that follows uses the new rank.
						RankUpTerm.UpRank(false);
						// Thanks to the break, the tenant-for-sale popup appears at most once, for
						// the first tenant whose sellTownRank_ equals the new rank.
						for (int i = 0; i < apdat_.tenantData_.Length; ++i) {
							TenantData tdat = apdat_.tenantData_[i];
							// 次の街ランクにテナントを売却する街ランクが設定してある場合
							if (tdat.sellTownRank_ == udat_.nowRank_) {
								apdat_.AddPopupMessage(18);	// "新しいテナントが売りに出されました"
								break;
							}
						}
						// This loop has no break. Each as-event tied to the new rank gets state 1
						// and its own popup carrying its name.
						for (int i = 0; i < apdat_.asEventData_.Length; ++i) {
							AsEventData evdat = apdat_.asEventData_[i];
							if (evdat.townRank_ == udat_.nowRank_) {
								evdat.ChangeState(1);
								apdat_.AddPopupMessage(6, evdat.name_);
							}
						}
						// The rank-up animation is pushed through this form's Push, while the
						// character unlock forms below go through apdat_.Push.
						SubForm subfrm = new SubForm(TYPE_AS_RANKUP_TOWN_ANIME);
						Push(subfrm);
						//ヒロイン解放
						for (int i = 0; i < apdat_.characterData_.Length; ++i) {
							if (apdat_.characterData_[i].rank_ == udat_.nowRank_) {
								SubForm getfrm = new SubForm(TYPE_GET_OBJ);
								getfrm.getObjType_ = 2;
								getfrm.getObjValue_ = i;
								apdat_.Push(getfrm);
							}
						}
						// The event id is offset by the new rank: rank 1 runs 53 and rank 3 runs
						// 55. Rank 5 also runs 47 next, and later 46.
						apdat_.ExecEvent(53 + (udat_.nowRank_ - 1));	
						if (udat_.nowRank_ == 5) {
							apdat_.ExecEvent(47);
						}
						if (udat_.nowRank_ < 5) {
							// The argument is save_.strs[0], a tab, then the rank. For rank 2 that
							// gives strs[0] + "\t2", passed to event 43, followed by event 41.
							apdat_.ExecEvent(42 + (udat_.nowRank_ - 1), apdat_.save_.strs[0] + "\t" + udat_.nowRank_);
							apdat_.ExecEvent(41);
						}
						else if(udat_.nowRank_ == 5){
							apdat_.ExecEvent(46);
						} 
						// Only ranks 1, 3 and 5 play the extra town event, with ids 206, 208 and
						// 210.
						if (udat_.nowRank_ == 1 || udat_.nowRank_ == 3 || udat_.nowRank_ == 5) {
							//ランクアップ時の街イベントを再生
							apdat_.ExecEvent(206 + (udat_.nowRank_ - 1));
						}
						// Pop comes after every Push and ExecEvent above, so all follow-ups are
						// queued before this form closes.
						Pop();
					}
					else if (type_ == TYPE_AS_RANKUP_TOWN) {
						// When some condition fails, the manual screen picks the event by how many
						// conditions passed: exactly three runs 39, and any other count runs 38.
						if (rdcnt == 3) {
							apdat_.ExecEvent(39);
						}
						else {
							apdat_.ExecEvent(38);
						}
					}
					else if (type_ == TYPE_AS_RANKUP_TOWN_AUTO) {
						Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					Pop();
				}
			}
			/*
			 * 街ランクアップ(アニメーション)
			 * 
			 * page_ -> 0:（打楽器音）門が開く ==> 1:松明・女神像 ==> 2:燭台
			 * frame_ -> 各通し番号(フレーム数)
			 * */
			else if (type_ == TYPE_AS_RANKUP_TOWN_ANIME) {
				// page_ advances 0 → 1 → 2, and each switch resets frame_ to 0. A page ends at the
				// last entry of its row in TOWNRANKUP_ANIME_ALL. The BGM starts on page 0 at frame
				// 1.
				if (page_ == 0 && frame_ == 1) apdat_.PlayBgm(3);	// 門が開く音

				if (page_ == 0) {
					if (frame_ >= TOWNRANKUP_ANIME_ALL[0][TOWNRANKUP_ANIME_ALL[0].Length - 1]) {
						page_ = 1;
						frame_ = 0;
					}
				}
				else if (page_ == 1) {
					if (frame_ >= TOWNRANKUP_ANIME_ALL[1][TOWNRANKUP_ANIME_ALL[1].Length - 1]) {
						page_ = 2;
						frame_ = 0;
					}
				}
				// Pages 0 and 1 advance on their own and cannot be skipped. The key only counts
				// once page 2 reaches its last frame; main BGM then resumes and the form pops.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (page_ == 2) {
						if (frame_ >= TOWNRANKUP_ANIME_ALL[2][TOWNRANKUP_ANIME_ALL[2].Length - 1]) {
							apdat_.PlayBgmMain();
							return Pop();
						}
					}
				}
			}
			/*
			 * 街ランクアップ(アズイベント選択画面)
			 * */
			else if (type_ == TYPE_AS_EVENT_SELECT) {
				// subForm_ holds the TYPE_AS_EVENT_INFO child pushed below. A result_ of 0 there
				// (accepted) rebuilds the list through Update_asEventList. subForm_ is cleared
				// either way, so each result is read only once.
				if (subForm_ != null) {
					if (subForm_.result_ == 0) {
						Update_asEventList();
					}
					subForm_ = null;
				}

				// An empty list closes the screen at once. This also keeps len non-zero for the
				// modulo below.
				if (ary1.Size() == 0) {
					return Pop();
				}
				int len = ary1.Size();
				// Adding len before % keeps the index non-negative: with 6 entries, up from 0
				// gives (0 - 1 + 6) % 6 = 5.
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + len) % len; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % len; }
				int maxItems = 5;
				// These lines keep the cursor inside a five-row window. scrollValue_ is pulled up
				// to select_ when above it, or moved so select_ is the last visible row. For
				// example, select_ 7 with scrollValue_ 1 gives 7 - 5 + 1 = 3.
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// The season count must be positive before the price is even checked. It is
					// decremented in TYPE_AS_EVENT_ANIME when the event finishes, not here.
					if (udat_.asEventNumSeason_ <= 0) {
						apdat_.ExecEvent(50);
						return false;
					}
					AsEventData astdat = (AsEventData)ary1.ElementAt(select_);

					// 街ポイント支払い
					if (!udat_.ChPayTownPoint(astdat.price_)) {
						apdat_.ExecEvent(12);
						return false;
					}
					subForm_ = new SubForm(TYPE_AS_EVENT_INFO);
					subForm_.asEventData_ = astdat;
					Push(subForm_);
					// new_ is cleared as soon as the details screen opens, even if the player then
					// declines.
					astdat.new_ = false;
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					Pop();
				}
			}
			/*
			 * 街ランクアップ(アズイベント確認画面)
			 * */
			else if (type_ == TYPE_AS_EVENT_INFO) {
				// The details screen has two choices, toggled with left and right. 0 accepts and
				// any other value declines.
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { select_ = (select_ - 1 + 2) % 2; }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { select_ = (select_ + 1) % 2; }
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// Accepting subtracts the price and pushes the animation with the same event
					// data. It then counts the use in actNum_ and udat_.asEventNum_, sets flag 4
					// in flag_, and sets result_ 0 so the list rebuilds. Declining or cancelling
					// sets result_ 1.
					if (select_ == 0) {
						AsEventData astdat = asEventData_;
						udat_.SubTownPoint(astdat.price_);
						SubForm subFrm = new SubForm(TYPE_AS_EVENT_ANIME);
						subFrm.asEventData_ = astdat;
						Push(subFrm);
						++astdat.actNum_;
						astdat.flag_ = BitUtil.On(astdat.flag_, 4);
						++udat_.asEventNum_;
						result_ = 0;
					}
					else {
						result_ = 1;
					}
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					result_ = 1;
					Pop();
				}
			}
			/*
			 * 街ランクアップ(アズイベント発動中画面)
			 * */
			else if (type_ == TYPE_AS_EVENT_ANIME) {
				// The jingle plays only on the exact frame ASEVENT_ANIME_TIME[1]. Confirm does
				// nothing until frame_ reaches the table's last entry.
				if (frame_ == ASEVENT_ANIME_TIME[1]) { apdat_.PlayJingle(5); }	// 報酬取得音

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ >= ASEVENT_ANIME_TIME[ASEVENT_ANIME_TIME.Length - 1]) {
						--udat_.asEventNumSeason_;
						AsEventData astdat = asEventData_;

						// efType_ picks the effect. Types 0 and 1 apply SetAsEventParam to each
						// character whose state_ is non-zero, and type 0 also calls
						// AddTownPopularPoint with code 4. Type 2 calls it with code 5. Type 3
						// extends the nest town, type 4 does nothing here, type 5 bumps
						// mpotParam_[11] through ClampMax with 3, and type 6 sets flags 1 and 2.
						if (astdat.efType_ == 0) {
							for (int i = 0; i < apdat_.characterData_.Length; ++i) {
								CharacterData cdat = apdat_.characterData_[i];
								if (cdat.state_ == 0) continue;
								astdat.SetAsEventParam(cdat);
							}
							udat_.AddTownPopularPoint(astdat.efValue_, true, 4);
						}
						else if (astdat.efType_ == 1) {
							for (int i = 0; i < apdat_.characterData_.Length; ++i) {
								CharacterData cdat = apdat_.characterData_[i];
								if (cdat.state_ == 0) continue;
								astdat.SetAsEventParam(cdat);
							}
						}
						else if (astdat.efType_ == 2) {
							udat_.AddTownPopularPoint(astdat.efValue_, true, 5);
						}
						else if (astdat.efType_ == 3) {
							apdat_.map_.SetNestTownExtend();
						}
						else if (astdat.efType_ == 4) {
						}
						else if (astdat.efType_ == 5) {
							udat_.mpotParam_[11] = AppData.ClampMax(udat_.mpotParam_[11]+1, 3);
						}
						else if (astdat.efType_ == 6) {
							udat_.OnEventFlg(1);
							udat_.OnEventFlg(2);
							apdat_.ExecEvent(104);
							// 初回１回だけ巣壁破壊と脱皮イベント読み込み
							if (!apdat_.CheckAlreadyEvent(219)) {
								apdat_.ExecEvent(219);
							}
						}

						// For the two character effects, this form's ary1 is replaced by the
						// characters whose state_ is non-zero. Two of them are drawn independently
						// with GameUtil.Random, so both draws can land on the same character.
						// Their ids go to the after-screen as value1_ and value2_.
						if (astdat.efType_ == 0 || astdat.efType_ == 1) {
							ary1 = new java.util.Vector();
							for (int i = 0; i < apdat_.characterData_.Length; ++i) {
								CharacterData cdat = apdat_.characterData_[i];
								if (cdat.state_ == 0) continue;
								ary1.AddElement(cdat);
							}
							CharacterData rand1 = (CharacterData)ary1.ElementAt(GameUtil.Random(ary1.Size()));
							CharacterData rand2 = (CharacterData)ary1.ElementAt(GameUtil.Random(ary1.Size()));
							SubForm asafrm = new SubForm(TYPE_AS_EVENT_AFTER);
							asafrm.asEventData_ = astdat;
							asafrm.value1_ = rand1.id_;
							asafrm.value2_ = rand2.id_;
							Push(asafrm);
						}
						// The after-screen, when created, is pushed before this form pops.
						return Pop();
					}
				}
			}
			/*
			 * 街ランクアップ(アズイベント報酬取得画面)
			 * */
			else if (type_ == TYPE_AS_EVENT_AFTER) {
				// The cursor wraps over the after-screen's own ary1 with the usual five-row
				// window. Confirm and cancel both just close it.
				int alen = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + alen) % alen; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % alen; }
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
			}
			/*
			 * 街ランクアップ(カメラ移動アニメーション)
			 * */
			else if (type_ == TYPE_CAMERAMOVE_MA) {
				// Every form is redrawn on each frame of the pan before the camera moves.
				formMan_.DrawAllForms();

				int[] target_pos = apdat_.frmGame_.cameraMoveGoalSpos;
				Vector3D pos = Camera.pos;

				Vector3D v = apdat_.camera.v;
				// dy is the straight-line distance from camera to target, despite its name. vz is
				// the step length from GameUtil.RateConvert on dy with 10, 150, 5 and 26. When dy
				// is below vz, camera and cursor snap to the target and the form pops.
				float dy = (float)java.lang.JMath.Sqrt((target_pos[0] - pos.x_) * (target_pos[0] - pos.x_) + (target_pos[1] - pos.y_) * (target_pos[1] - pos.y_));
				float vz = GameUtil.RateConvert(dy, 10, 150, 5, 26, true);
				if (dy < (vz)) {
					Camera.pos.x_ = target_pos[0];
					Camera.pos.y_ = target_pos[1];
					Camera.cursor_pos.x_ = target_pos[0];
					Camera.cursor_pos.y_ = target_pos[1];
					return Pop();
				}
				else {
					// Otherwise v, the vector owned by apdat_.camera, is overwritten with the
					// direction scaled to length vz. For example, a target 300 right of the camera
					// with vz 26 gives v = (26, 0). Adding the same v to pos and cursor_pos keeps
					// their offset unchanged.
					v.x_ = (target_pos[0] - pos.x_) * vz / dy;
					v.y_ = (target_pos[1] - pos.y_) * vz / dy;
					Camera.pos.Add(v);
					Camera.cursor_pos.Add(v);
				}
			}
			/*
			 * 街ランクアップ(魔王陣カメラ移動アニメーション)
			 * */
			else if (type_ == TYPE_CAMERAMOVE_MAA) {
				// The pan targets screen_pos_ of the first entry in apdat_.monsters_, and pops at
				// once when that list is empty. The stepping below matches TYPE_CAMERAMOVE_MA.
				formMan_.DrawAllForms();

				int[] target_pos = null;
				Character2 c2 = null;
				if (apdat_.monsters_.Size() > 0) {
					c2 = (Character2)apdat_.monsters_.ElementAt(0);
					target_pos = c2.screen_pos_;
				}
				if (c2 == null) {
					return Pop();
				}

				Vector3D pos = Camera.pos;
				Vector3D v = apdat_.camera.v;
				float dy = (float)java.lang.JMath.Sqrt((target_pos[0] - pos.x_) * (target_pos[0] - pos.x_) + (target_pos[1] - pos.y_) * (target_pos[1] - pos.y_));
				float vz = GameUtil.RateConvert(dy, 10, 150, 5, 26, true);
				if (dy < (vz)) {
					Camera.pos.x_ = target_pos[0];
					Camera.pos.y_ = target_pos[1];
					Camera.cursor_pos.x_ = target_pos[0];
					Camera.cursor_pos.y_ = target_pos[1];
					return Pop();
				}
				else {
					v.x_ = (target_pos[0] - pos.x_) * vz / dy;
					v.y_ = (target_pos[1] - pos.y_) * vz / dy;
					Camera.pos.Add(v);
					Camera.cursor_pos.Add(v);
				}
			}
			/*
			 * ダンジョン最深部へのカメラ移動アニメーション
			 * */
			else if (type_ == TYPE_CAMERAMOVE_DUNGEON || type_ == TYPE_CAMERAMOVE_SELECTQUEST) {
				// DUNGEON targets the centre of the first quest's dungeon tenant, and pops when
				// there is no quest or no dungeon. SELECTQUEST targets the selected quest's chip
				// position in MAPCHIP_SPOS, indexed [address_[1]][address_[0]], with 30 added to x
				// and 15 subtracted from y.
				formMan_.DrawAllForms();

				int[] target_pos = null;
				Quest q = null;
				if (type_ == TYPE_CAMERAMOVE_DUNGEON) {
					Tenant t = null;
					if (apdat_.quests_.Size() > 0) {
						q = (Quest)apdat_.quests_.ElementAt(0);
						if (q.dungeon_ != null) { t = q.GetDungeon(); }
					}
					if (t == null) { return Pop(); }
					target_pos = t.GetCenterSpos();
				} else if (type_ == TYPE_CAMERAMOVE_SELECTQUEST) {
					q = udat_.selectQuest_;
					if (q == null) { return Pop(); }
					target_pos = new int[2];
					target_pos[0] = (Map.MAPCHIP_SPOS[(q.address_[1])][(q.address_[0])][0]) + (30);
					target_pos[1] = (Map.MAPCHIP_SPOS[(q.address_[1])][(q.address_[0])][1]) - (15);
				}
				
				Vector3D pos = Camera.pos;
				Vector3D v = apdat_.camera.v;
				float dy = (float)java.lang.JMath.Sqrt((target_pos[0] - pos.x_) * (target_pos[0] - pos.x_) + (target_pos[1] - pos.y_) * (target_pos[1] - pos.y_));
				float vz = GameUtil.RateConvert(dy, 10, 150, 5, 26, true);
				if (dy < (vz)) {
					Camera.pos.x_ = target_pos[0];
					Camera.pos.y_ = target_pos[1];
					Camera.cursor_pos.x_ = target_pos[0];
					Camera.cursor_pos.y_ = target_pos[1];
					return Pop();
				}
				else {
					v.x_ = (target_pos[0] - pos.x_) * vz / dy;
					v.y_ = (target_pos[1] - pos.y_) * vz / dy;
					Camera.pos.Add(v);
					Camera.cursor_pos.Add(v);
				}
			}
			/*
			 * 万屋おじさん
			 * */
			else if (type_ == TYPE_MANYAPPEAHUMAN) {
				// The jingle plays at frame 1. Only after the last MANYHUMAN_ANIME frame does
				// confirm set townOutMonth_ 10 on the first entry of ary1 and close.
				if (frame_ == 1) apdat_.PlayJingle(5);

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ >= MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length - 1]) {
						CharacterData cdat = (CharacterData)ary1.ElementAt(0);
						cdat.townOutMonth_ = 10;
						Pop();
					}
				}
			}
			/*
			 * キャラ情報
			 * */
			else if (type_ == TYPE_CHARA_INFO) {
				// page_ is reloaded from scrollValue_ here and written back below, so scrollValue_
				// carries the page between calls. Arriving on page 2 from page 1 puts the cursor
				// on row 0, and arriving from page 3 puts it on row 3.
				int bef = page_;
				page_ = scrollValue_;
				if (page_ == 2 && page_ != bef) {
					if (bef == 1) { select_ = 0; }
					else if (bef == 3) { select_ = 3; }
				}

				const int MAXPAGE = 4;
				// Pages 0, 1 and 3 wrap over four pages with up and down; down from page 3 gives
				// (3 + 1) % 4 = 0. Page 2 is a four-row list (select_ 0 to 3): up past row 0 goes
				// to page 1, and down past row 3 goes to page 3.
				if (page_ == 0 || page_ == 1 || page_ == 3) {
					int pbef = page_;
					if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { page_ = (page_ - 1 + MAXPAGE) % MAXPAGE; }
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { page_ = (page_ + 1) % MAXPAGE; }
					if (pbef != page_ && page_ == 2) {
						if (pbef == 1) { select_ = 0; }
						else if (pbef == 3) { select_ = 3; }
					}
				}
				else if (page_ == 2) {
					if (canvas_.CheckKeyRepeat(CM.KEY_UP)) {
						if (select_ == 0) { page_ = 1; }
						else { --select_; }
					}
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) {
						if (select_ == 3) { page_ = 3; }
						else { ++select_; }
					}
				}

				scrollValue_ = page_;

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// On page 0 the recovery shortcut needs three things: the character is in
					// town, a recovery item is owned, and HP is under half the maximum or seb_ is
					// 7. Then the item screen opens on page 4 with a preset cursor; otherwise it
					// opens with defaults.
					if (page_ == 0) {
						Character2 ch = udat_.GetCharaInTownFromCharaInfoWindow(charaData_);
						if (ch != null && udat_.IsHaveRecoverItem()) {
							if (ch.GetHp() < (ch.GetHpMax() / 2) || ch.seb_ == 7) {
								SubForm subfrm = new SubForm(TYPE_CHARA_PRESENT_ITEMSELECT);
								subfrm.charaData_ = charaData_;
								subfrm.page_ = 4;
								// selp counts owned entries of itemData_ that come before the
								// first entry with a positive recoverValue_. For example, owned
								// counts 2, 0, 1 followed by a recovery item give selp 2.
								int selp = 0;
								for (int i = 0; i < apdat_.itemData_.Length; ++i) {
									ItemData idat = apdat_.itemData_[i];
									if (idat.recoverValue_ > 0) break;
									if (idat.haveNum_ > 0) ++selp;
								}
								subfrm.select_ = selp;
								return Push(subfrm);
							}
						}
						SubForm subfrm2 = new SubForm(TYPE_CHARA_PRESENT_ITEMSELECT);
						subfrm2.charaData_ = charaData_;
						return Push(subfrm2);
					}
					else if (page_ == 1) {
						// Event 112 runs only the first time the job list is opened. The confirm
						// path here and soft label 11 below both guard it the same way.
						if (!apdat_.CheckAlreadyEvent(112)) {
							apdat_.ExecEvent(112);
						}

						SubForm subfrm = new SubForm(TYPE_CHARA_JOBCHANGE_LIST);
						subfrm.charaData_ = charaData_;
						return Push(subfrm);
					}
					else if (page_ == 2) {
						// The page-2 row select_ becomes the present screen's starting page.
						SubForm subfrm = new SubForm(TYPE_CHARA_PRESENT_ITEMSELECT);
						subfrm.charaData_ = charaData_;
						if (page_ == 2) {
							subfrm.page_ = select_;
						}
						return Push(subfrm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(11)) {		// 職業変更
					if (!apdat_.CheckAlreadyEvent(112)) {
						apdat_.ExecEvent(112);
					}

					SubForm subfrm = new SubForm(TYPE_CHARA_JOBCHANGE_LIST);
					subfrm.charaData_ = charaData_;
					return Push(subfrm);
				}
				else if (apdat_.IsPushSoftLabel(8)) {		// 追跡指示
					// The chase command is tried only when charaInfoChase is 1; the medal list
					// opens this screen with 0.
					if (charaInfoChase == 1 && udat_.ProcChaseCommandFromInfoWindow(charaData_)) {	}
				}
			}
			/*
			 * 職業一覧
			 * */
			else if (type_ == TYPE_CHARA_JOBCHANGE_LIST) {
				// A child result_ of 0 closes this list as well. Any other result only clears
				// subForm_, and the list stays open.
				if (subForm_ != null) {
					if (subForm_.result_ == 0) {
						subForm_ = null;
						return Pop();
					}
					subForm_ = null;
				}
				int len = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + len) % len; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % len; }
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				// page_ toggles between 0 and 1 and is not read anywhere else in this branch.
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + 2) % 2; }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % 2; }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// Picking the current job shows event 20 with its name. ChPayTownPoint only
					// gates here; TYPE_CHARA_JOBCHANGE_INFO subtracts the cost. Both this path and
					// cancel clear new_ on every listed job.
					JobData jdat = (JobData)ary1.ElementAt(select_);

					// 現在の職業を選んだ
					if (jdat.id_ == charaData_.GetJob().id_) {
						apdat_.ExecEvent(20, jdat.name_);
						return false;
					}

					// 街ポイント支払い
					if (!udat_.ChPayTownPoint(jdat.jobChangeCost_)) {
						apdat_.ExecEvent(12);
						return false;
					}
					for (int i = 0; i < ary1.Size(); ++i) {
						JobData jdat2 = (JobData)ary1.ElementAt(i);
						jdat2.new_ = false;
					}
					subForm_ = new SubForm(TYPE_CHARA_JOBCHANGE_INFO);
					subForm_.charaData_ = charaData_;
					subForm_.jobData_ = jdat;
					return Push(subForm_);
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					for (int i = 0; i < ary1.Size(); ++i) {
						JobData jdat = (JobData)ary1.ElementAt(i);
						jdat.new_ = false;
					}
					return Pop();
				}
			}
			/*
			 * 職業確認
			 * */
			else if (type_ == TYPE_CHARA_JOBCHANGE_INFO) {
				// Left and right cycle page_ over the jobs in ary1. Each change calls
				// SetCharaJobParam on charaData_ with the job now shown.
				int len = ary1.Size();
				int bef = page_;
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + len) % len; }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % len; }
				if (bef != page_) {
					JobData jdat = (JobData)ary1.ElementAt(page_);
					CharacterData.SetCharaJobParam(charaData_, jdat);
				}

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					JobData jdat = (JobData)ary1.ElementAt(page_);

					// 勲章が足りない
					if (charaData_.medalNum_ < jdat.jobChangeMedalNum_) {
						apdat_.ExecEvent(27, string.Empty + jdat.jobChangeMedalNum_);
						return false;
					}

					result_ = 0;
					// 現在の職業を選んだ
					if (jdat.id_ == charaData_.GetJob().id_) {
						apdat_.ExecEvent(20, jdat.name_);
						return false;
					}

					// 街ポイント支払い
					if (!udat_.ChPayTownPoint(jdat.jobChangeCost_)) {
						apdat_.ExecEvent(12);
						return false;
					}

					udat_.SubTownPoint(jdat.jobChangeCost_);
					SubForm subfrm = new SubForm(TYPE_CHARA_JOBCHANGE_ANIME);
					subfrm.charaData_ = charaData_;
					subfrm.jobData_ = jdat;
					Push(subfrm);

					// The mental rise depends on how often this job was taken before. The first
					// time uses MENTALUP_JOBCHANGE[0] and [1], the second 2 and 1, and any later
					// time 1 and 0. The count is read before it is incremented below, so the first
					// change sees 0.
					int jcnum = charaData_.jobChangeNum_[jdat.id_];
					int mp1 = 0;
					int mp2 = 0;
					if (jcnum == 0) {
						mp1 = UserData.MENTALUP_JOBCHANGE[0];
						mp2 = UserData.MENTALUP_JOBCHANGE[1];
					}
					else if (jcnum == 1) {
						mp1 = 2;
						mp2 = 1;
					}
					else {
						mp1 = 1;
						mp2 = 0;
					}
					// When SetMedalParam returns a form, it gets charaData_ and is pushed after
					// the animation.
					SubForm subfrm2 = UserData.SetMedalParam(charaData_, mp1, mp2);
					if (subfrm2 != null) {
						subfrm2.charaData_ = charaData_;
						Push(subfrm2);
					}
					
					++charaData_.jobChangeNum_[jdat.id_];

					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					result_ = 1;
					return Pop();
				}
			}
			/*
			 * 職業変更アニメ
			 * */
			else if (type_ == TYPE_CHARA_JOBCHANGE_ANIME) {
				// The job switches mid-animation at frame JOBCHANGE_ANIME[0] / 2 with integer
				// division: a value of 61 switches at frame 30. The test is an exact match, so
				// frame_ must land on that value.
				if (frame_ == (JOBCHANGE_ANIME[0] / 2)) {
					CharacterData.SetJob(charaData_, jobData_.id_);
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ >= JOBCHANGE_ANIME[JOBCHANGE_ANIME.Length - 1]) {
						// Battle and tenant parameters are recomputed, then exp_ and stockExp_ are
						// reset to 0 after the Pop call.
						charaData_.UpdateBattleParam();
						TenantData.UpdateAllTenantParam();
						Pop();
						charaData_.exp_ = 0;
						charaData_.stockExp_ = 0;
					}
				}
			}
			/*
			 * プレゼント選択
			 * */
			else if (type_ == TYPE_CHARA_PRESENT_ITEMSELECT) {
				// This handles the returned TYPE_CHARA_PRESENT_ITEMSELECT_INFO child, still using
				// the page_ and select_ from when it was pushed. On result_ 0, a present price of
				// -1 consumes one owned copy, never going below 0. Any other price is charged
				// through SubMoney with code 2. SetPresentParam and RefreshNewItem then run, and
				// the method returns false.
				if (subForm_ != null) {
					if (subForm_.result_ == 0) {
						int presentPrice = 0;
						if (page_ == 0) {
							WeaponData wdat = (WeaponData)arys[page_].ElementAt(select_);
							presentPrice = wdat.GetPresentPrice();
						}
						else if (page_ == 1 || page_ == 2) {
							ArmourData adat = (ArmourData)arys[page_].ElementAt(select_);
							presentPrice = adat.GetPresentPrice();
						}
						else if (page_ == 3) {
							AccessoryData adat = (AccessoryData)arys[page_].ElementAt(select_);
							presentPrice = adat.GetPresentPrice();
						}

						if (presentPrice == -1) {
							if(page_ == 0) {
								WeaponData wdat = (WeaponData)arys[page_].ElementAt(select_);
								if(wdat.haveNum_ > 0) wdat.haveNum_--;
							}
							else if (page_ == 1 || page_ == 2) {
								ArmourData adat = (ArmourData)arys[page_].ElementAt(select_);
								if(adat.haveNum_ > 0) adat.haveNum_--;
							}
							else if (page_ == 3) {
								AccessoryData adat = (AccessoryData)arys[page_].ElementAt(select_);
								if(adat.haveNum_ > 0) adat.haveNum_--;
							}
						}
						else {
							apdat_.SubMoney(presentPrice, 2);
						}


						SetPresentParam();
						udat_.RefreshNewItem();
						subForm_ = null;
						return false;
					}
					subForm_ = null;
				}
				int bef = page_;
				// arys holds one list per page, and left and right wrap page_ over arys.Length. A
				// page change resets cursor and scroll and swaps the soft labels: page 4 gets
				// labels 0 and 2, the others 7 and 2.
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + arys.Length) % arys.Length;}
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % arys.Length;}

				if (bef != page_){
					select_ = 0;
					scrollValue_ = 0;

					if (page_ == 4)
					{
						SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2]);//"選択", "戻る");
					}
					else
					{
						SetSoftLabel(AppData.softLabels_[7], AppData.softLabels_[2]);//"情報", "戻る");
					}
				}

				// An empty page skips cursor movement, which avoids % 0. The confirm and info
				// handlers also return false when the page is empty or select_ is out of range.
				int dmax = arys[page_].Size();
				if (dmax > 0) {
					if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + dmax) % dmax; }
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % dmax; }
				}
				
				int maxItems = 4;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (arys[page_].Size() == 0 || arys[page_].Size() <= select_) return false;

					// Page 4 gives the item at once through PresentItem, which also receives the
					// page list. If the list ends up shorter, the cursor is re-fitted: with 5
					// entries left, select_ 5 wraps to 0, and scrollValue_ 2 follows it to 0.
					if (page_ == 4) {
						SetPresentParam();
						ItemData idat = (ItemData)arys[page_].ElementAt(select_);
						udat_.PresentItem(idat, arys[page_]);

						if (arys[page_].Size() > 0) {
							if (select_ >= arys[page_].Size()) { select_ = 0; }

							if (scrollValue_ > select_) { scrollValue_ = select_; }
							if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

							if (select_ >= arys[page_].Size()) { select_ = 0; }
							if (scrollValue_ > arys[page_].Size() - maxItems) {
								scrollValue_ = AppData.ClampMin((arys[page_].Size() - maxItems), 0);
								select_ = AppData.Clamp(select_, 0, arys[page_].Size() - 1);
							}
						}

						udat_.RefreshNewItem();
					}
					else {
						// For the equipment pages, a price of -1 skips the money check. Otherwise
						// a failed ChPayMoney shows event 11, and money is only taken when the
						// info child returns 0. The item's new_ is cleared, and the child gets
						// page_ in value1_ and the item id in value2_.
						int id = 0;
						int presentPrice = 0;
						WeaponData wdat = null;
						ArmourData adat = null;
						AccessoryData acdat = null;
						if (page_ == 0) {
							wdat = (WeaponData)arys[page_].ElementAt(select_);
							presentPrice = wdat.GetPresentPrice();
							id = wdat.id_;
						}
						else if (page_ == 1 || page_ == 2) {
							adat = (ArmourData)arys[page_].ElementAt(select_);
							presentPrice = adat.GetPresentPrice();
							id = adat.id_;
						}
						else if (page_ == 3) {
							acdat = (AccessoryData)arys[page_].ElementAt(select_);
							presentPrice = acdat.GetPresentPrice();
							id = acdat.id_;
						}

						if (presentPrice == -1) {
						}
						else {
							// お金支払い
							if (!apdat_.ChPayMoney(presentPrice)) {
								apdat_.ExecEvent(11);
								return false;
							}
						}

						if (page_ != 4) {
							if (wdat != null) wdat.new_ = false;
							if (adat != null) adat.new_ = false;
							if (acdat != null) acdat.new_ = false;

							subForm_ = new SubForm(TYPE_CHARA_PRESENT_ITEMSELECT_INFO);
							subForm_.charaData_ = charaData_;
							subForm_.value1_ = page_;
							subForm_.value2_ = id;
							return Push(subForm_);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					udat_.RefreshNewItem();
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(7)) {		// 情報
					// The info label opens the detail form with value1_ as equipment kind and
					// value2_ as id: 0 for weapons, 1 or 2 for armour pages 1 and 2, 3 for
					// accessories.
					if (arys[page_].Size() == 0 || arys[page_].Size() <= select_) return false;
					if (page_ == 0) {
						WeaponData wdat = (WeaponData)arys[page_].ElementAt(select_);
						SubForm subfrm = new SubForm(TYPE_EQUIP_INFO_FROM_PRESENT);
						subfrm.value1_ = 0;
						subfrm.value2_ = wdat.id_;
						return Push(subfrm);
					}
					else if (page_ == 1 || page_ == 2) {
						ArmourData adat = (ArmourData)arys[page_].ElementAt(select_);
						SubForm subfrm = new SubForm(TYPE_EQUIP_INFO_FROM_PRESENT);
						if (page_ == 1) {
							subfrm.value1_ = 1;
						}
						else {
							subfrm.value1_ = 2;
						}
						subfrm.value2_ = adat.id_;
						return Push(subfrm);
					}
					else if (page_ == 3) {
						AccessoryData adat = (AccessoryData)arys[page_].ElementAt(select_);
						SubForm subfrm = new SubForm(TYPE_EQUIP_INFO_FROM_PRESENT);
						subfrm.value1_ = 3;
						subfrm.value2_ = adat.id_;
						return Push(subfrm);
					}
				}
			}
			/*
			 * プレゼント 確認
			 * */
			else if (type_ == TYPE_CHARA_PRESENT_ITEMSELECT_INFO) {
				// result_ 0 on confirm or 1 on cancel is read back by the present list the next
				// time it sees subForm_.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					result_ = 0;
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2)){		// キャンセル
					result_ = 1;
					return Pop();
				}
			}
			/*
			 * プレゼント アニメ
			 * */
			else if (type_ == TYPE_CHARA_PRESENT_ANIME) {
				// frm is the frame count since PRESENT_ANIME[1]. It is computed before any skip
				// below changes frame_. page_ becomes 1 once frame_ reaches the last MC_ANIME_TIME
				// entry.
				int frm = frame_ - PRESENT_ANIME[1];
				if (page_ == 0 && frame_ >= MC_ANIME_TIME[MC_ANIME_TIME.Length - 1]) {
					page_ = 1;
				}
				// For a recovery item, from frame PRESENT_ANIME[0] on, the on-map human with the
				// same character id is looked up. On exactly that frame, a character with seb_ 7
				// and no rescuer gets HP 0, move state 11 and stateCnt_ 900, and its power bar
				// starts from recoverValue_. The bar then updates on each later call.
				if (itemData_ != null) {
					if (itemData_.recoverValue_ > 0 && frame_ >= PRESENT_ANIME[0]) {
						CharacterData cdat = charaData_;
						Character2 ch = null;
						for (int i = 0; i < apdat_.humans_.Size(); ++i) {
							Character2 c2 = (Character2)apdat_.humans_.ElementAt(i);
							if (c2.GetCharacterData().id_ == cdat.id_) {
								ch = c2;
								break;
							}
						}

						if (ch != null) {
							if (frame_ == PRESENT_ANIME[0]) {
								if (ch.seb_ == 7 && ch.rescueChara_ == null) {
									ch.stateCnt_ = 60 * 15; // 15秒後に起きあらためて回復
									ch.SetHp(0);
									ch.ChangeMoveState(11);
								}
								ch.StartPowerBar(itemData_.recoverValue_);
							}
							ch.Update_powerBar();
						}
					}
				}
				// A press first jumps frame_ to PRESENT_ANIME_P1[1] when earlier. Past
				// PRESENT_ANIME[1], a press lands one frame short of MC_ANIME_TIME3[3]. For
				// example, with PRESENT_ANIME[1] 100, MC_ANIME_TIME3[3] 30 and frame_ 110, frm is
				// 10 and frame_ becomes 129. A further press on page 1 closes the form.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ < PRESENT_ANIME_P1[2] && frame_ < PRESENT_ANIME_P1[1]) {
						frame_ = PRESENT_ANIME_P1[1];
					}

					if (frm >= 0) {
						if (frm < MC_ANIME_TIME3[3]) { frame_ += MC_ANIME_TIME3[3] - frm - 1; }
						int frm2 = frame_ - PRESENT_ANIME[1];
						if (frm2 >= MC_ANIME_TIME3[3] && page_ == 1) { Pop(); }
					}
				}
			}
			else if (type_ == TYPE_CHARA_PUTUP_BONUS) {
				// Inside the window from CHARAPUTUP_ANIME_TIME[0] to [1], there are four slots
				// starting 6 frames apart and lasting 12 frames each. When no slot covering the
				// current frame has a non-zero value in charaEquipParam[0][2], frame_ skips 6. For
				// example, offset 14 is covered by slots 1 (6 to 17) and 2 (12 to 23).
				if (frame_ >= CHARAPUTUP_ANIME_TIME[0] && frame_ < CHARAPUTUP_ANIME_TIME[1]) {
					int frame_tmp = frame_ - CHARAPUTUP_ANIME_TIME[0];
					bool isHaveEquip = false;
					for (int i = 0; i < 4; ++i) {
						int eqval = CharacterData.charaEquipParam[0][2][i];
						int bw = 6;
						int j = (i * bw);
						if (frame_tmp >= j && frame_tmp < (j + 12) && eqval != 0) {
							isHaveEquip = true;
							break;
						}
					}

					if(!isHaveEquip) frame_ += 6;
				}
				// The first press jumps to the second-to-last table entry. A later press pops once
				// frame_ reaches the last entry.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ < CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 2]) {
						frame_ = CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 2];
					}
					else if (frame_ >= CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 1]) {
						Pop();
					}
				}
			}
			else if (type_ == TYPE_CHARA_EQUIP_EFFECT) {
				// This follows the same slot-skipping rule as TYPE_CHARA_PUTUP_BONUS, but reads
				// charaEquipParam[1] instead of [0].
				if (frame_ >= CHARAPUTUP_ANIME_TIME[0] && frame_ < CHARAPUTUP_ANIME_TIME[1]) {
					int frame_tmp = frame_ - CHARAPUTUP_ANIME_TIME[0];
					bool isHaveEquip = false;
					for (int i = 0; i < 4; ++i) {
						int bw = 6;
						int j = (i * bw);
						if (frame_tmp >= j && frame_tmp < (j + 12) && CharacterData.charaEquipParam[1][2][i] != 0) {
							isHaveEquip = true;
							break;
						}
					}

					if(!isHaveEquip) frame_ += 6;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ < CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 2]) {
						frame_ = CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 2];
					}
					else if (frame_ >= CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 1]) {
						Pop();
					}
				}
			}
			else if (type_ == TYPE_CHARA_ITEM_EFFECT) {
				// This uses the same two-stage skip-then-close rule, driven by
				// CHARAITEM_ANIME_TIME.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ < CHARAITEM_ANIME_TIME[CHARAITEM_ANIME_TIME.Length - 2]) {
						frame_ = CHARAITEM_ANIME_TIME[CHARAITEM_ANIME_TIME.Length - 2];
					}
					else if (frame_ >= CHARAITEM_ANIME_TIME[CHARAITEM_ANIME_TIME.Length - 1]) {
						Pop();
					}
				}
			}
			/*
			 * ジョブ熟練
			 * */
			else if (type_ == TYPE_CHARA_LVMAX) {
				// Page 2 offers two choices. The extra + 2 on right changes nothing: (1 + 1 + 2) %
				// 2 = 0.
				if (page_ == 2) {
					if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { select_ = (select_ - 1 + 2) % 2; }
					if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { select_ = (select_ + 1 + 2) % 2; }
				}

				// Soft label 2 acts like confirm here. Any press before frame 40 jumps to 40.
				// After that, presses move page 0 to 1 and 1 to 2, resetting frame_. Entering page
				// 2 runs event 119 with the job name, but only the first time.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)) || apdat_.IsPushSoftLabel(2)) {
					if (frame_ < 40) {
						frame_ = 40;
					}
					else if (page_ == 0) {
						page_ = 1;
						frame_ = 0;
					}
					else if (page_ == 1) {
						page_ = 2;
						frame_ = 0;
						if (!apdat_.CheckAlreadyEvent(119)) {
							CharacterData cdat = charaData_;
							JobData jdat = cdat.GetJob();
							apdat_.ExecEvent(119, jdat.name_);
						}
					}
					else {
						// On page 2 the master bonus is applied only when its type is below 10,
						// then battle parameters are recomputed. Choice 0 pushes the job list
						// before popping; choice 1 just pops.
						CharacterData cdat = charaData_;
						JobData jdat = cdat.GetJob();
						if (jdat.masterBonusType_ < 10) {
							cdat.AddTUseValue(jdat.masterBonusType_, jdat.masterBonusValue_);
						}
						cdat.UpdateBattleParam();
						if (select_ == 0) {
							SubForm subfrm = new SubForm(TYPE_CHARA_JOBCHANGE_LIST);
							subfrm.charaData_ = charaData_;
							Push(subfrm);
							Pop();
						}
						else {
							Pop();
						}
					}
				}
			}
			/*
			 * 装備品詳細情報
			 * */
			else if (type_ == TYPE_EQUIP_INFO || type_ == TYPE_EQUIP_INFO_FROM_TENANT || type_ == TYPE_EQUIP_INFO_FROM_PRESENT) {
				// Left and right cycle page_ over the entries of ary1. Confirm and cancel both
				// close.
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + ary1.Size()) % ary1.Size(); }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % ary1.Size(); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					Pop();
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
			}
			/*
			 * テナント情報
			 * */
			else if (type_ == TYPE_TENANT_INFO) {
				// The list on page 1 scrolls only when ary2 is non-empty, which keeps maxitems out
				// of a % 0.
				if (page_ == 1 && ary2.Size() > 0) {
					int maxitems = ary2.Size();
					if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + maxitems) % maxitems; }
					if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % maxitems; }
					int maxItems = 5;
					if (scrollValue_ > select_) { scrollValue_ = select_; }
					if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }
				}

				Tenant t = tenant_;
				TenantData tdat = tenantData_;

				// tpos classifies the tenant, tested in this order: type_ 12 gives 0,
				// distinctionIndex_ 1, 4 or 5 gives 1, 6 gives 2, type_ 2 gives 4, and anything
				// else gives 3. Only tpos 3 with value1_ 0 lets left and right flip pages.
				int tpos = 0;
				if (tdat.type_ == 12) { tpos = 0; }
				else if (tdat.distinctionIndex_ == 1 || tdat.distinctionIndex_ == 4 || tdat.distinctionIndex_ == 5) { tpos = 1; }
				else if (tdat.distinctionIndex_ == 6) { tpos = 2; }
				else if (tdat.type_ == 2) { tpos = 4; }
				else { tpos = 3; }

				if (tpos == 3) {
					if (value1_ == 0){
						if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + 2) % 2; }
						if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % 2; }
					}
				}

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// value1_ 1 is set by the shopping tenant list, and there confirm just closes.
					// On page 1 confirm is ignored. The type-12 check runs first, matching tpos 0
					// above.
					if (value1_ == 1) return Pop();
					if (page_ == 1) return false;
					if (tdat.type_ == 12) {
						// For type 12, the camera follows the human whose data id equals
						// myHomeCharaDataId_, and the game and camera states change. The form pops
						// whether or not a match is found.
						for (int i = 0; i < apdat_.humans_.Size(); ++i) {
							Character2 c2 = (Character2)apdat_.humans_.ElementAt(i);
							CharacterData cdat = c2.GetCharacterData();
							if (t.myHomeCharaDataId_ == cdat.id_) {
								apdat_.camera.subPlayer_ = c2;
								apdat_.camera.subTenant_ = null;
								apdat_.frmGame_.ChangeState(6);
								apdat_.camera.ChangeState(1);
								return Pop();
							}
						}
						return Pop();
					}
					else if (tdat.distinctionIndex_ == 1 || tdat.distinctionIndex_ == 4 || tdat.distinctionIndex_ == 5) {
						SubForm subfrm = new SubForm(TYPE_TENANT_EQUIPLIST);
						subfrm.value1_ = tdat.distinctionIndex_;
						return Push(subfrm);
					}
					else if (tdat.distinctionIndex_ == 6) {
						// Form type 80 is the numeric branch handled further down in this method;
						// it receives both the tenant and its data.
						SubForm subfrm = new SubForm(80);
						subfrm.tenant_ = tenant_;
						subfrm.tenantData_ = tenantData_;
						return Push(subfrm);
					}
					else if (tdat.type_ == 2) {

					}
					else{
						SubForm subfrm = new SubForm(TYPE_TENANT_ITEMSELECT);
						subfrm.tenant_ = tenant_;
						subfrm.tenantData_ = tenantData_;
						return Push(subfrm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
			}
			/*
			 * テナントアイテム選択
			 * */
			else if (type_ == TYPE_TENANT_ITEMSELECT) {
				int maxitems = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + maxitems) % maxitems; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % maxitems; }
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					ItemData idat = (ItemData)ary1.ElementAt(select_);

					// After PresentItem, Update_scrollValue re-fits the scroll window for the
					// list. The item is then handed to the first animation form.
					udat_.PresentItem(idat, ary1);
					Update_scrollValue(ary1, maxItems);

					SubForm subfrm = new SubForm(TYPE_TENANT_ANIME1);
					subfrm.tenant_ = tenant_;
					subfrm.tenantData_ = tenantData_;
					subfrm.itemData_ = idat;
					Push(subfrm);

					//強弱度 update
					tenant_.strenBonusData[0] += 1;
					if (udat_.ChTenantStrenBonusWindow(tenant_)) {
						for (int i = 0; i < tenant_.strenBonusData.Length; ++i) {
							tenant_.strenBonusData[i] = 0;
						}
					}

					// Once the list is empty, this form closes after pushing the animation.
					if (ary1.Size() == 0) {
						return Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
			}
			/*
			 * テナントアイテム選択後アニメ1
			 * */
			else if (type_ == TYPE_TENANT_ANIME1) {
				// No key is needed here: at the last TENANTITEM_ANIME_TIME1 frame, the second
				// animation is pushed with the same data and this form pops.
				if (frame_ >= TENANTITEM_ANIME_TIME1[TENANTITEM_ANIME_TIME1.Length - 1]) {
					SubForm subfrm = new SubForm(TYPE_TENANT_ANIME2);
					subfrm.tenantData_ = tenantData_;
					subfrm.itemData_ = itemData_;
					Push(subfrm);
					return Pop();
				}
			}
			/*
			 * テナントアイテム選択後アニメ2
			 * */
			else if (type_ == TYPE_TENANT_ANIME2) {
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// The first press jumps to the second-to-last TENANTITEM_ANIME_TIME2 entry. A
					// later press closes once the last entry is reached.
					if (frame_ < TENANTITEM_ANIME_TIME2[TENANTITEM_ANIME_TIME2.Length - 2]) {
						frame_ = TENANTITEM_ANIME_TIME2[TENANTITEM_ANIME_TIME2.Length - 2];
					}
					else if (frame_ >= TENANTITEM_ANIME_TIME2[TENANTITEM_ANIME_TIME2.Length - 1]) {
						return Pop();
					}
				}
			}
			/*
			 * テナント 装備品を選ぶ
			 * */
			else if (type_ == TYPE_TENANT_EQUIPLIST) {
				// value1_ holds the tenant's distinctionIndex_, which decides how ary1 entries are
				// cast: 1 holds weapons, 4 armour and 5 accessories.
				int maxitems = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + maxitems) % maxitems; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % maxitems; }
				int maxItems = 4;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + 2) % 2; }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % 2; }

				// 決定
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// Confirm and cancel behave the same: both refresh the new-part marks for this
					// index and close.
					udat_.RefreshNewEquipParts(value1_);
					Pop();
				}
				// キャンセル
				else if (apdat_.IsPushSoftLabel(2)) {
					udat_.RefreshNewEquipParts(value1_);
					Pop();
				}
				// 情報
				else if (apdat_.IsPushSoftLabel(7)) {
					SubForm subfrm = new SubForm(TYPE_EQUIP_INFO_FROM_TENANT);
					// The index maps to the detail kind: 1 gives weapon kind 0, 4 gives armour
					// kind 1, and 5 gives accessory kind 3.
					if (value1_ == 1) {
						subfrm.value1_ = 0;
						WeaponData wdat = (WeaponData)ary1.ElementAt(select_);
						subfrm.value2_ = wdat.id_;
					}
					else if (value1_ == 4) {
						subfrm.value1_ = 1;
						ArmourData adat = (ArmourData)ary1.ElementAt(select_);
						subfrm.value2_ = adat.id_;
					}
					else if (value1_ == 5) {
						subfrm.value1_ = 3;
						AccessoryData adat = (AccessoryData)ary1.ElementAt(select_);
						subfrm.value2_ = adat.id_;
					}
					Push(subfrm);
				}
			}
			else if (type_ == 80) {
				// This list holds CharacterData entries for a home swap. The cost is first checked
				// with ChPayMoney, which shows event 11 on failure, and then taken with SubMoney
				// using code 2.
				int maxitems = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + maxitems) % maxitems; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % maxitems; }
				int maxItems = 4;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					CharacterData cdat = (CharacterData)ary1.ElementAt(select_);

					// お金支払い
					if (!apdat_.ChPayMoney(cdat.needMyHomeCost_)) {
						apdat_.ExecEvent(11);
						return false;
					}
					apdat_.SubMoney(cdat.needMyHomeCost_, 2);

					// マイホーム入れ替え
					Tenant t = tenant_;
					// target_address is a fresh two-element array holding baseAddress_, and it is
					// passed to DestructTenant. Build below receives t.baseAddress_ itself and the
					// first entry of tenantData_myhomes.
					int[] target_address = new int[2];
					target_address[0] = t.baseAddress_[0];
					target_address[1] = t.baseAddress_[1];
					TenantData.DestructTenant(target_address, false);

					TenantData t2 = (TenantData)TenantData.tenantData_myhomes.ElementAt(0);
					Tenant tn = TenantData.Build(t.baseAddress_, t2.id_, 0, true, true);
					tn.firstMyHome_ = 1;
					TenantData.SetMyHomeParam(tn, cdat);
					udat_.Update_residentFlg(false);

					// Success ends in ChangeCurrentForm to the game form rather than Pop.
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					Pop();
				}

			}
			/*
			 * テナント成長 アニメ1
			 * */
			else if (type_ == TYPE_TENANT_LVUP_ANIME) {
				// The jingle plays on page 0 at frame 1. On each page, the first press jumps to
				// that page's threshold and the next press advances. Leaving page 1 clears isLvUp_
				// and closes.
				if (page_ == 0 && frame_ == 1) apdat_.PlayJingle(20);

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (page_ == 0) {
						if (frame_ < TENANTLVUP_ANIME_TIME1[0]) {
							frame_ = TENANTLVUP_ANIME_TIME1[0];
						}
						else {
							page_ = 1;
							frame_ = 0;
						}
					}
					else if (page_ == 1) {
						if (frame_ < TENANTLVUP_ANIME_TIME2[0]) {
							frame_ = TENANTLVUP_ANIME_TIME2[0];
						}
						else {
							tenantData_.isLvUp_ = false;
							return Pop();
						}
					}
				}
			}
			/*
			 * テナント強弱度ボーナス
			 * */
			else if (type_ == TYPE_TENANT_STREN_BONUS) {
				// Frame 40 and the page switch work as in TYPE_CHARA_LVMAX. The final press calls
				// AddTownPopularPoint with 20 and code 6 before closing.
				if (frame_ == 1 && page_ == 0) apdat_.PlayJingle(4);	// エンディングジングル

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))
						|| apdat_.IsPushSoftLabel(2))
				{
					if (frame_ < 40) {
						frame_ = 40;
					}
					else if (page_ == 0) {
						page_ = 1;
						frame_ = 0;
					}
					else {
						udat_.AddTownPopularPoint(20, true, 6);
						Pop();
					}
				}
			}
			/*
			 * ショッピング施設 上部
			 * */
			else if (type_ == TYPE_SHOPPING_TOP) {
				// The three rows open the item list with value1_ 0, the item list with value1_ 1,
				// or the tenant list.
				const int MAX = 3;
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + MAX) % MAX; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % MAX; }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (select_ == 0) {
						SubForm subfrm = new SubForm(TYPE_SHOPPING_ITEMSELECT);
						subfrm.value1_ = 0;
						return Push(subfrm);
					}
					else if (select_ == 1) {
						SubForm subfrm = new SubForm(TYPE_SHOPPING_ITEMSELECT);
						subfrm.value1_ = 1;
						return Push(subfrm);
					}
					else if (select_ == 2) {
						SubForm subfrm = new SubForm(TYPE_SHOPPING_TENANT);
						return Push(subfrm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
			}
			/*
			 * ショッピング施設 アイテム選択
			 * （奉納アイテム）
			 * */
			else if (type_ == TYPE_SHOPPING_ITEMSELECT) {
				// value1_ 0 buys, with the page toggle and money check, and value1_ 1 sells. While
				// shopMode_helpMsgCnt is positive, a confirm press only resets the help message
				// and returns.
				UpdateHelpMsg(value1_);

				int len = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + len) % len; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % len; }

				if (value1_ == 0) {
					if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + 2) % 2; }
					if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % 2; }
				}
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (shopMode_helpMsgCnt > 0) {
						shopMode_helpMsgCnt = 0;
						SetHelpMsgInit(value1_);
						return false;
					}

					ItemData idat = (ItemData)ary1.ElementAt(select_);
					// お金支払い
					if (value1_ == 0 && !apdat_.ChPayMoney(idat.price_)) {
						apdat_.ExecEvent(11);
						return false;
					}

					// After buying or selling, the cursor and window are re-fitted in case the
					// item left the list. For example, 5 entries with select_ 4 shrinking to 4
					// gives select_ 0.
					if (value1_ == 0) udat_.BuyItem(idat, ary1);
					else if (value1_ == 1) udat_.SellItem(idat, ary1);

					// 売り切れを操作した場合の補正
					if (select_ >= ary1.Size()) { select_ = 0; }
					if (scrollValue_ > select_) { scrollValue_ = select_; }
					if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }
					if (scrollValue_ > (ary1.Size() - maxItems)) {
						scrollValue_ = AppData.ClampMin((ary1.Size() - maxItems), 0);
						select_ = AppData.Clamp(select_, 0, ary1.Size() - 1);
					}

					SubForm subfrm = new SubForm(TYPE_SHOPPING_ACT_AFTER);
					subfrm.itemData_ = idat;
					subfrm.value1_ = value1_;
					Push(subfrm);

					apdat_.PlaySe(AppData.SHOP_SE[apdat_.shopSeIndex]);

					// An emptied list runs event 13 after buying or 14 after selling, then closes.
					if (ary1.Size() == 0) {
						if (value1_ == 0) {
							apdat_.ExecEvent(13);
						}
						else if(value1_ == 1){
							apdat_.ExecEvent(14);
						}
						for (int i = 0; i < ary1.Size(); ++i) {
							ItemData idat2 = (ItemData)ary1.ElementAt(i);
							idat2.isShopSee = true;
						}
						return Pop();
					}

					// The help line shows the full price when buying and half when selling: price
					// 150 shows 75.
					int shownPrice = idat.price_;
					if (value1_ == 1) shownPrice /= 2;
					SetHelpMsg(TBMODE_HELPMSG_ALLWAYS, shownPrice);
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					for (int i = 0; i < ary1.Size(); ++i) {
						ItemData idat = (ItemData)ary1.ElementAt(i);
						idat.isShopSee = true;
					}
					Pop();
				}
			}
			/*
			 * ショッピング施設 アイテム選択
			 * （奉納テナント）
			 * */
			else if (type_ == TYPE_SHOPPING_TENANT) {
				int len = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + len) % len; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % len; }
				int maxItems = 3;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// The tenant cost is checked and then taken in town points. A TYPE_GET_OBJ
					// form with type 3 is pushed, and it calls GetTenant when confirmed. This form
					// pops, and every entry is marked as seen.
					TenantData tdat = (TenantData)ary1.ElementAt(select_);

					// 街ポイント支払い
					if (!udat_.ChPayTownPoint(tdat.buyCost_)) {
						apdat_.ExecEvent(12);
						return false;
					}
					udat_.SubTownPoint(tdat.buyCost_);
					SubForm subfrm = new SubForm(TYPE_GET_OBJ);
					subfrm.getObjType_ = 3;
					subfrm.getObjValue_ = tdat.id_;
					Push(subfrm);

					Pop();
					for (int i = 0; i < ary1.Size(); ++i) {
						TenantData tdat2 = (TenantData)ary1.ElementAt(i);
						tdat2.isShopSee = true;
					}
				}
				else {
					if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
						for (int i = 0; i < ary1.Size(); ++i) {
							TenantData tdat = (TenantData)ary1.ElementAt(i);
							tdat.isShopSee = true;
						}
						return Pop();
					}
					else if (apdat_.IsPushSoftLabel(7)) {		// 情報
						// value1_ 1 opens the tenant info in the view-only mode, where confirm
						// just closes.
						SubForm subfrm = new SubForm(TYPE_TENANT_INFO);
						subfrm.value1_ = 1;
						subfrm.tenantData_ = (TenantData)ary1.ElementAt(select_);
						return Push(subfrm);
					}
				}
			}
			/*
			 * ショッピング
			 * (アイテム使用後)
			 * */
			else if (type_ == TYPE_SHOPPING_ACT_AFTER) {
				// This form pops on its first update.
				return Pop();
			}
			/*
			 * 勲章授与式
			 * */
			else if (type_ == TYPE_MEDAL_LIST) {
				// The BGM starts whenever frame_ is 1. While firstMedalList is already true and
				// medals remain, event 23 runs with the count and the method returns first. frame_
				// is reset to 0 after each award, so this repeats after every ceremony.
				if (frame_ == 1) {
					apdat_.PlayBgm(3);
					if (udat_.medalNum_ > 0 &&  firstMedalList) {
						apdat_.ExecEvent(23, string.Empty + udat_.medalNum_);
						return false;
					}
					firstMedalList = true;
				}

				// dialog_ is the quit dialog: a 0 result ends the ceremony with event 22 and main
				// BGM.
				if (dialog_ != null) {
					if (dialog_.result_ == 0) {
						apdat_.ExecEvent(22);
						apdat_.PlayBgmMain();
						return Pop();
					}
					dialog_ = null;
				}
				// dialog2_ is the grant dialog: a 0 result spends one medal on the selected
				// character, then pushes the ceremony and any form from SetMedalParam.
				if (dialog2_ != null) {
					if (dialog2_.result_ == 0) {
						CharacterData cdat = (CharacterData)ary1.ElementAt(select_);
						udat_.medalNum_--;

						SubForm subfrm = UserData.SetMedalParam(cdat, UserData.MENTALUP_MEDAL[0], UserData.MENTALUP_MEDAL[1], true);
						
						SubForm subfrm2 = new SubForm(TYPE_MEDAL_CELEMONY);
						subfrm2.charaData_ = cdat;
						Push(subfrm2);
						if (subfrm != null) {
							subfrm.charaData_ = cdat;
							Push(subfrm);
						}
						frame_ = 0;
						dialog2_ = null;
						return false;
					}
					dialog2_ = null;
				}

				// The ceremony ends by itself when no medals are left.
				if (udat_.medalNum_ <= 0){
					apdat_.PlayBgmMain();
					apdat_.ExecEvent(22);
					return Pop();
				}

				int len = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + len) % len; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % len; }
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				// page_ cycles over three pages.
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { page_ = (page_ - 1 + 3) % 3; }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { page_ = (page_ + 1) % 3; }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					CharacterData cdat = (CharacterData)ary1.ElementAt(select_);
					// The selected name fills the <0> slot of the grant prompt.
					dialog2_ = MakeDialog(LT("<0>さんに<br>勲章を授与します。", cdat.GetName()), BUTTONSTR_HAI_IIE);
					Push(dialog2_);
				}
				else {
					if (apdat_.IsPushSoftLabel(10)) {
						dialog_ = MakeDialog("勲章授与式を中止しますか", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					else if (apdat_.IsPushSoftLabel(7)) {
						CharacterData cdat = (CharacterData)ary1.ElementAt(select_);
						SubForm subfrm = new SubForm(TYPE_CHARA_INFO);
						subfrm.charaData_ = cdat;
						subfrm.charaInfoChase = 0;
						return Push(subfrm);
					}
				}
			}
			/*
			 * 勲章授与式記念報酬
			 * */
			else if (type_ == TYPE_MEDAL_CELEMONY) {
				// frm is the frame count within the current page, measured in units of the last
				// MC_ANIME_TIME entry. On page 1, presses jump to the second-to-last and then the
				// last MC_ANIME_TIME3 entry.
				int frm = frame_ - (page_ * MC_ANIME_TIME[MC_ANIME_TIME.Length - 1]);
				if (page_ == 0 && frame_ >= MC_ANIME_TIME[MC_ANIME_TIME.Length - 1]) {
					page_ = 1;
				}
				if (page_ == 1) {
					if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
						if (frm < MC_ANIME_TIME3[MC_ANIME_TIME3.Length - 2]) {
							frame_ = ((page_ * MC_ANIME_TIME[MC_ANIME_TIME.Length - 1]) + MC_ANIME_TIME3[MC_ANIME_TIME3.Length - 2]);
						}
						else {
							frame_ = ((page_ * MC_ANIME_TIME[MC_ANIME_TIME.Length - 1]) + MC_ANIME_TIME3[MC_ANIME_TIME3.Length - 1]);
						}
						// Past the end, event 24 plus GameUtil.Random(2) runs, with the returned
						// form set to speak as this character, and this form closes.
						if (frm >= MC_ANIME_TIME3[MC_ANIME_TIME3.Length - 1] && page_ == 1) {
							//お礼の一言
							int eid = 24 + GameUtil.Random(2);
							SubForm subfrm = apdat_.ExecEvent(eid);
							subfrm.humanCharaType_ = 1;
							subfrm.humanCharaIndex_ = charaData_.id_;
							Pop();
						}
					}
				}
			}
			/*
			 * モンスター出現情報
			 * */
			else if (type_ == TYPE_MONSTER_NEWAPPEAR) {
				// The first press before frame 40 jumps to 40, and the next press closes.
				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ >= 40) {
						Pop();
					}
					else {
						frame_ = 40;
					}
				}
			}
			/*
			 * マイホーム支払い明細
			 * */
			else if (type_ == TYPE_MYHOME_TAX) {
				// The list scrolls in a five-row window, and only confirm closes; there is no
				// cancel handler.
				int maxitems = ary1.Size();
				if (canvas_.CheckKeyRepeat(CM.KEY_UP)) { select_ = (select_ - 1 + maxitems) % maxitems; }
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN)) { select_ = (select_ + 1) % maxitems; }
				int maxItems = 5;
				if (scrollValue_ > select_) { scrollValue_ = select_; }
				if ((scrollValue_ + maxItems) <= select_) { scrollValue_ = (select_ - maxItems + 1); }

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					Pop();
				}
			}
			/*
			 * 新規ゲーム
			 * */
			else if (type_ == TYPE_NEWGAME) {
				// A pulse on any of these four key codes ends the call early with false, before
				// other input is read.
				StreamingData stData = StreamingData.GetInstance();
				const int MAX = 4;

				if (canvas_.CheckKeyPulse(2) || canvas_.CheckKeyPulse(8) || canvas_.CheckKeyPulse(128) || canvas_.CheckKeyPulse(512)) {
					return false;
				}

				// The four rows move on key pulses, not repeats.
				if (canvas_.CheckKeyPulse(CM.KEY_UP)) { select_ = (select_ - 1 + MAX) % MAX; }
				if (canvas_.CheckKeyPulse(CM.KEY_DOWN)) { select_ = (select_ + 1) % MAX; }

				CharacterData charaData = apdat_.characterData_[0];
				int gender = charaData.gender_;
				// Left and right toggle the gender of character 0. A change resets the name to
				// INIT_NAME for the new gender, unless the player has already entered a name
				// (changeName).
				if (canvas_.CheckKeyRepeat(CM.KEY_LEFT)) { charaData.gender_ = (charaData.gender_ - 1 + 2) % 2; }
				if (canvas_.CheckKeyRepeat(CM.KEY_RIGHT)) { charaData.gender_ = (charaData.gender_ + 1 + 2) % 2; }

				if (gender != charaData.gender_ && !changeName) {
					charaData.SetName(CharacterData.INIT_NAME[charaData.gender_]);
				}

				if (canvas_.CheckKeyPulse(CM.KEY_OK)) {
					if (select_ == 0) {
						// Soft labels are blanked and redrawn before the input panel opens. The
						// finally blocks restore them even if Show throws.
						SetSoftLabel(string.Empty, string.Empty);
						canvas_.UpdateSoftLabel();
						try {
                            MainPanel f = new MainPanel("街の名前(全角７文字)", apdat_.frmTitle_.newGameName_, 14);
                            f.Show(canvas_, (string name) =>
                            {
                                // The callback keeps a non-null name only when CheckIfHaveBanWord
                                // rejects it not; a banned name pushes the message and the old
                                // name stays.
                                if(name != null)
                                {
                                    if (stData.CheckIfHaveBanWord(name))
                                    {
                                        Push("不可使用禁用词，请重试");
                                    }
                                    else
                                    {
                                        apdat_.frmTitle_.newGameName_ = java.lang.JString.New(name);
                                    }
                                }
                            });
                            formMan_.DrawAllForms();
                        }
                        finally {
							SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2]);
						}

					}
					else if (select_ == 1) {
						SetSoftLabel(string.Empty, string.Empty);
						canvas_.UpdateSoftLabel();
						try {
                            MainPanel f = new MainPanel("冒険者の名前(全角６文字)", charaData.GetName(), 12);
                            f.Show(canvas_, (string name) =>
                            {
                                if (name != null)
                                {
                                    if (stData.CheckIfHaveBanWord(name))
                                    {
                                        Push("不可使用禁用词，请重试");
                                    }
                                    else
                                    {
                                        charaData.SetName(name);
                                        changeName = true;
                                    }
                                }
                            });
                            formMan_.DrawAllForms();
                        }
						finally {
							SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2]);
						}

					}
					else if (select_ == 2) {
					}
					else if (select_ == 3) {
						// Both names are checked for banned words again before NewGame.
						if (stData.CheckIfHaveBanWord(apdat_.frmTitle_.newGameName_) || stData.CheckIfHaveBanWord(charaData.GetName())) {
							Push("不可使用禁用词，请重试");
						}
						else {
							// If NewGame throws, save_ is cleared, the exception is logged when
							// Config.PRINT is set, and an error dialog is pushed, leaving this
							// screen open.
							try {
								apdat_.NewGame(apdat_.frmTitle_.selectSave_, apdat_.frmTitle_.newGameName_);
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							}
							catch (System.Exception e) {
								apdat_.save_ = null;
								if (Config.PRINT) Log.Info(e);
								apdat_.save_ = null;
								Push(MakeDialog("ゲーム開始に失敗しました"));
							}
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(2)) {
					// Cancel reports result_ -1 to the caller.
					result_ = -1;
					return Pop();
				}
			}
			/*
			 * モンスター情報
			 * */
			else if (type_ == TYPE_MONSTER_INFO) {
				if (canvas_.CheckKeyPulse(CM.KEY_OK)) {
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2)) {		// キャンセル
					return Pop();
				}
			}
			/*
			 * 店、アイテム、アイテム、テナント等
			 * */
			else if (type_ == TYPE_GET_OBJ) {
				// The first press before frame 40 jumps to 40. From frame 40 on, getObjType_ picks
				// the grant and getObjValue_ is the amount or index: 0 money, 1 town points, 2
				// character, 3 tenant, 4 job, 5 weapon, 6 armour, 7 accessory, 8 item.
				if (frame_ == 1) apdat_.PlayJingle(5);	// 報酬取得音

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ < 40) {
						frame_ = 40;
					}
					else if (frame_ >= 40) {
						if (getObjType_ == 0) {
							apdat_.AddMoney(getObjValue_, 4);
						} else if (getObjType_ == 1) {
							udat_.AddTownPoint(getObjValue_);
						} else if (getObjType_ == 2) {
							apdat_.characterData_[getObjValue_].ChangeState(1);
						} else if (getObjType_ == 3) {
							TenantData.GetTenant(getObjValue_);
						} else if (getObjType_ == 4) {
							apdat_.jobData_[getObjValue_].ChangeState(1);
						}else if(getObjType_ == 5){
							apdat_.weaponData_[getObjValue_].ChangeState(1);
						}else if(getObjType_ == 6){
							apdat_.armourData_[getObjValue_].ChangeState(1);
						}else if(getObjType_ == 7){
							apdat_.accessoryData_[getObjValue_].ChangeState(1);
						}else if(getObjType_ == 8){
							apdat_.itemData_[getObjValue_].AddItem();
						}
						return Pop();
					}
				}
			}
			/*
			 * 店、アイテム、アイテム、テナント等、キャラから
			 * */
			else if (type_ == TYPE_GET_OBJ_FROM_CHARA || type_ == TYPE_GET_OBJ_FROM_AWARD) {
				// Types 0 to 8 work as in TYPE_GET_OBJ. In addition, 9 sets event flag 32, 10 adds
				// one medal, and 11 unlocks as-event getObjValue_.
				if (frame_ == 1) apdat_.PlayJingle(5);	// 報酬取得音

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (frame_ < 40) {
						frame_ = 40;
					}
					else if (frame_ >= 40) {
						if (getObjType_ == 0) {
							apdat_.AddMoney(getObjValue_, 4);
						}
						else if (getObjType_ == 1) {
							udat_.AddTownPoint(getObjValue_);
						}
						else if (getObjType_ == 2) {
							apdat_.characterData_[getObjValue_].ChangeState(1);
						}
						else if (getObjType_ == 3) {
							TenantData.GetTenant(getObjValue_);
						}
						else if (getObjType_ == 4) {
							apdat_.jobData_[getObjValue_].ChangeState(1);
						}
						else if (getObjType_ == 5) {
							apdat_.weaponData_[getObjValue_].ChangeState(1);
						}
						else if (getObjType_ == 6) {
							apdat_.armourData_[getObjValue_].ChangeState(1);
						}
						else if (getObjType_ == 7) {
							apdat_.accessoryData_[getObjValue_].ChangeState(1);
						}
						else if (getObjType_ == 8) {
							apdat_.itemData_[getObjValue_].AddItem();
						}
						else if (getObjType_ == 9) {
							//攻略達成
							udat_.OnEventFlg(32);
						}else if(getObjType_ == 10) {
							//アビススフィア
							udat_.medalNum_++;
						}else if(getObjType_ == 11) {
							//アズイベント
							apdat_.asEventData_[getObjValue_].ChangeState(1);
						}
						return Pop();
					}
				}
			}
			/*
			 * マイホーム獲得
			 * */
			else if (type_ == TYPE_GET_MYHOME) {
				// Each page first jumps to its GETMYHOME_ANIME threshold, then advances. The form
				// closes after page 1.
				if (frame_ == 1 && page_ == 0) apdat_.PlayJingle(5);	// マイホーム獲得時音再生

				if (canvas_.CheckKeyPulse(CM.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					if (page_ == 0) {
						if (frame_ < GETMYHOME_ANIME1[0]) {
							frame_ = GETMYHOME_ANIME1[0];
						}
						else {
							page_ = 1;
							frame_ = 0;
						}
					}
					else if (page_ == 1) {
						if (frame_ < GETMYHOME_ANIME2[0]) {
							frame_ = GETMYHOME_ANIME2[0];
						}
						else {
							return Pop();
						}
					}
				}
			}
			else if (type_ == TYPE_TP_LOCKOFF){
				// This clears the lock and closes on the first update.
				udat_.townPopularBarLock_ = false;
				return Pop();
			}
			else if (type_ == TYPE_TAX_INCOME){
				// お金獲得
				int val = udat_.GetMyHomeTax();
				// The tax is read before the per-character money fields are zeroed. The popup
				// shows the amount formatted by YEN.
				apdat_.AddMoney(val, 4);

				apdat_.AddPopupMessage(28, YEN("G", val));
				for (int i = 0; i < apdat_.characterData_.Length; ++i) {
					CharacterData cdat = apdat_.characterData_[i];
					cdat.monsterMoney_ = 0;
					cdat.taxMoney_ = 0;
				}
				return Pop();
			}
			else if (type_ == TYPE_BOSS_APPEAR){
				// This screen has no skip: confirm is ignored until frame 40.
				if (canvas_.CheckKeyPulse(CM.KEY_OK)) {
					if (frame_ >= 40) {
						return Pop();
					}
				}
			}
			//魔王陣サポートイベント
			else if(type_ == 100){
				// Update_ma runs on every call, before the same frame-40 close rule.
				udat_.Update_ma();
				if (canvas_.CheckKeyPulse(CM.KEY_OK)) {
					if (frame_ >= 40) {
						return Pop();
					}
				}
			}
			// Reached only when no branch returned earlier.
			return true;
		}

	}
}
