/*
 * Poses a random multiplication question on a panel with four numeric answer buttons and uses the
 * answer to decide whether the menu opens. startProverki picks the factors, fills the buttons and
 * writes the question. Each knopka method handles one button and compares that button's value with
 * the stored product. Any pick closes the panel through its Animator, but only a value equal to
 * the product also raises vihod_menu on the obrab_knopok component under Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelProverkiDetei : MonoBehaviour {
	int x;// 2 множитель
	int otvet1;// 1 вариант ответа
	int otvet2;
	int otvet3;
	int otvet4;
	int sluchKnopka;//какая кнопка будет правильным ответом
	int y;
	int rezultat;//правильный ответ на пример (множитель x на множитель y)
	public Text text_zadanie;
	public Text Button1PanelProverkiDetei;
	public Text Button2PanelProverkiDetei;
	public Text Button3PanelProverkiDetei;
	public Text Button4PanelProverkiDetei;
	
	
	public void startProverki() {

		// Integer Random.Range excludes the upper bound, so each factor is 3 to 6 and the product
		// is 9 to 36; for example, 4 and 5 give 20.
		x = Random.Range (3, 7);
		y = Random.Range (3, 7);
		rezultat = x * y;

		// Wrong answers are drawn independently from 10 to 20, so two buttons can show the same
		// number, and a drawn value equal to the product also counts as correct because the checks
		// compare values.
		otvet1 = Random.Range (10, 21);
		otvet2 = Random.Range (10, 21);
		otvet3 = Random.Range (10, 21);
		otvet4 = Random.Range (10, 21);

		// The draw gives 1 to 4, so one of the four cases always overwrites its button with the
		// product and the default branch is never taken.
		sluchKnopka = Random.Range (1, 5);
		switch (sluchKnopka) {
		case 1:
			otvet1 = x * y;
			break;
		case 2:
			otvet2 = x * y;
			break;
		case 3:
			otvet3 = x * y;
			break;
		case 4:
			otvet4 = x * y;
			break;

		default:
			break;
		}
		Button1PanelProverkiDetei.text = "" + otvet1;
		Button2PanelProverkiDetei.text = "" + otvet2;
		Button3PanelProverkiDetei.text = "" + otvet3;
		Button4PanelProverkiDetei.text = "" + otvet4;

		text_zadanie.text = "ДЛЯ ДОСТУПА В МЕНЮ ВЫБЕРИТЕ ПРАВИЛЬНЫЙ ОТВЕТ ДЛЯ ПРИМЕРА: " + "\n" + x + " X " + y + " = ?";
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Both branches close the panel. Before startProverki runs, every value is 0, so any button
	/// matches.
	/// </summary>
	public void knopka1(){
		if (rezultat == otvet1) {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
			GameObject.Find ("Canvas").GetComponent<obrab_knopok> ().menu.SetBool ("vihod_menu", true);
		} else {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
		}
	}
	public void knopka2(){
		if (rezultat == otvet2) {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
			GameObject.Find ("Canvas").GetComponent<obrab_knopok> ().menu.SetBool ("vihod_menu", true);
		} else {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
		}
	}
	public void knopka3(){
		if (rezultat == otvet3) {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
			GameObject.Find ("Canvas").GetComponent<obrab_knopok> ().menu.SetBool ("vihod_menu", true);
		} else {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
		}
	}
	public void knopka4(){
		if (rezultat == otvet4) {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
			GameObject.Find ("Canvas").GetComponent<obrab_knopok> ().menu.SetBool ("vihod_menu", true);
		} else {
			GameObject.Find ("PanelProverkiDetei").GetComponent<Animator> ().SetBool ("vihodPanelProverkiDetei", false);
		}
	}
}
